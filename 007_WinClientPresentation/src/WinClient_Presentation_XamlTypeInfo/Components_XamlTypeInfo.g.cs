#pragma warning disable 1591

namespace WinClient.Presentation.WinClient_Presentation_XamlTypeInfo
{
    using global::System;
    using global::System.Collections.Generic;
    using global::Microsoft.UI.Xaml;
    using global::Microsoft.UI.Xaml.Markup;
    using global::Microsoft.UI.Xaml.Data;
    using global::Microsoft.UI.Xaml.Controls;
    using global::Microsoft.UI.Xaml.Controls.Primitives;

    internal partial class XamlTypeInfoProvider
    {
        private global::Microsoft.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            XamlSystemBaseType xamlType = null;
            string typeName = _typeNameTable[typeIndex];
            Type userType = _typeTable[typeIndex];
            switch (typeIndex)
            {
            case 0:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Button"));
                userXamlType.Activator = Activate_0_Button;
                userXamlType.StaticInitializer = StaticInitializer_0_Button;
                userXamlType.AddMemberName("Size");
                userXamlType.AddMemberName("Type");
                userXamlType.AddMemberName("Spacing");
                userXamlType.AddMemberName("LeftIcon");
                userXamlType.AddMemberName("RightIcon");
                userXamlType.AddMemberName("IsLoading");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 1:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 2:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 3:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_3_ButtonSize;
                userXamlType.AddEnumValue("Medium", WinClient.Presentation.Components.Enums.ButtonSize.Medium);
                userXamlType.AddEnumValue("Small", WinClient.Presentation.Components.Enums.ButtonSize.Small);
                userXamlType.AddEnumValue("ExtraSmall", WinClient.Presentation.Components.Enums.ButtonSize.ExtraSmall);
                userXamlType.AddEnumValue("Large", WinClient.Presentation.Components.Enums.ButtonSize.Large);
                userXamlType.AddEnumValue("ExtraLarge", WinClient.Presentation.Components.Enums.ButtonSize.ExtraLarge);
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 4:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_4_Enum;
                }
                break;
            case 5:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_5_ValueType;
                }
                break;
            case 6:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 7:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_7_ButtonType;
                userXamlType.AddEnumValue("Primary", WinClient.Presentation.Components.Enums.ButtonType.Primary);
                userXamlType.AddEnumValue("Secondary", WinClient.Presentation.Components.Enums.ButtonType.Secondary);
                userXamlType.AddEnumValue("Tertiary", WinClient.Presentation.Components.Enums.ButtonType.Tertiary);
                userXamlType.AddEnumValue("Text", WinClient.Presentation.Components.Enums.ButtonType.Text);
                userXamlType.AddEnumValue("TextBlack", WinClient.Presentation.Components.Enums.ButtonType.TextBlack);
                userXamlType.AddEnumValue("PrimaryDanger", WinClient.Presentation.Components.Enums.ButtonType.PrimaryDanger);
                userXamlType.AddEnumValue("TertiaryDanger", WinClient.Presentation.Components.Enums.ButtonType.TertiaryDanger);
                userXamlType.AddEnumValue("PrimarySuccess", WinClient.Presentation.Components.Enums.ButtonType.PrimarySuccess);
                userXamlType.AddEnumValue("TertiarySuccess", WinClient.Presentation.Components.Enums.ButtonType.TertiarySuccess);
                userXamlType.AddEnumValue("Translucent", WinClient.Presentation.Components.Enums.ButtonType.Translucent);
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 8:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 9:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_9_Icon;
                userXamlType.StaticInitializer = StaticInitializer_9_Icon;
                userXamlType.AddMemberName("Type");
                userXamlType.AddMemberName("Size");
                userXamlType.AddMemberName("Data");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 10:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 11:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 12:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_12_DropDown;
                userXamlType.StaticInitializer = StaticInitializer_12_DropDown;
                userXamlType.AddMemberName("SelectedItem");
                userXamlType.AddMemberName("ItemsSource");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 13:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.StaticInitializer = StaticInitializer_13_SelectOptionDto;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 14:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_14_IEnumerable;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 15:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Button"));
                ((XamlUserType)xamlType).Activator = Activate_15_DropDownButton;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_15_DropDownButton;
                }
                break;
            case 16:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_16_IconType;
                userXamlType.AddEnumValue("Home", WinClient.Presentation.Components.Enums.IconType.Home);
                userXamlType.AddEnumValue("Participants", WinClient.Presentation.Components.Enums.IconType.Participants);
                userXamlType.AddEnumValue("Participant", WinClient.Presentation.Components.Enums.IconType.Participant);
                userXamlType.AddEnumValue("AddSomeone", WinClient.Presentation.Components.Enums.IconType.AddSomeone);
                userXamlType.AddEnumValue("Spotlight", WinClient.Presentation.Components.Enums.IconType.Spotlight);
                userXamlType.AddEnumValue("SpotlightPressed", WinClient.Presentation.Components.Enums.IconType.SpotlightPressed);
                userXamlType.AddEnumValue("Guest", WinClient.Presentation.Components.Enums.IconType.Guest);
                userXamlType.AddEnumValue("Host", WinClient.Presentation.Components.Enums.IconType.Host);
                userXamlType.AddEnumValue("Calendar", WinClient.Presentation.Components.Enums.IconType.Calendar);
                userXamlType.AddEnumValue("Clock", WinClient.Presentation.Components.Enums.IconType.Clock);
                userXamlType.AddEnumValue("Counter", WinClient.Presentation.Components.Enums.IconType.Counter);
                userXamlType.AddEnumValue("Link", WinClient.Presentation.Components.Enums.IconType.Link);
                userXamlType.AddEnumValue("Search", WinClient.Presentation.Components.Enums.IconType.Search);
                userXamlType.AddEnumValue("WarningRound", WinClient.Presentation.Components.Enums.IconType.WarningRound);
                userXamlType.AddEnumValue("InfoRound", WinClient.Presentation.Components.Enums.IconType.InfoRound);
                userXamlType.AddEnumValue("HelpRound", WinClient.Presentation.Components.Enums.IconType.HelpRound);
                userXamlType.AddEnumValue("AlertsRound", WinClient.Presentation.Components.Enums.IconType.AlertsRound);
                userXamlType.AddEnumValue("Alert", WinClient.Presentation.Components.Enums.IconType.Alert);
                userXamlType.AddEnumValue("Warning", WinClient.Presentation.Components.Enums.IconType.Warning);
                userXamlType.AddEnumValue("Support", WinClient.Presentation.Components.Enums.IconType.Support);
                userXamlType.AddEnumValue("Bell", WinClient.Presentation.Components.Enums.IconType.Bell);
                userXamlType.AddEnumValue("Export", WinClient.Presentation.Components.Enums.IconType.Export);
                userXamlType.AddEnumValue("Import", WinClient.Presentation.Components.Enums.IconType.Import);
                userXamlType.AddEnumValue("Emoji", WinClient.Presentation.Components.Enums.IconType.Emoji);
                userXamlType.AddEnumValue("Star", WinClient.Presentation.Components.Enums.IconType.Star);
                userXamlType.AddEnumValue("ThumbsUp", WinClient.Presentation.Components.Enums.IconType.ThumbsUp);
                userXamlType.AddEnumValue("ThumbsDown", WinClient.Presentation.Components.Enums.IconType.ThumbsDown);
                userXamlType.AddEnumValue("Trash", WinClient.Presentation.Components.Enums.IconType.Trash);
                userXamlType.AddEnumValue("Edit", WinClient.Presentation.Components.Enums.IconType.Edit);
                userXamlType.AddEnumValue("Add", WinClient.Presentation.Components.Enums.IconType.Add);
                userXamlType.AddEnumValue("Settings", WinClient.Presentation.Components.Enums.IconType.Settings);
                userXamlType.AddEnumValue("Adjust", WinClient.Presentation.Components.Enums.IconType.Adjust);
                userXamlType.AddEnumValue("Subtract", WinClient.Presentation.Components.Enums.IconType.Subtract);
                userXamlType.AddEnumValue("Chrome", WinClient.Presentation.Components.Enums.IconType.Chrome);
                userXamlType.AddEnumValue("Firefox", WinClient.Presentation.Components.Enums.IconType.Firefox);
                userXamlType.AddEnumValue("Apple", WinClient.Presentation.Components.Enums.IconType.Apple);
                userXamlType.AddEnumValue("Android", WinClient.Presentation.Components.Enums.IconType.Android);
                userXamlType.AddEnumValue("Windows", WinClient.Presentation.Components.Enums.IconType.Windows);
                userXamlType.AddEnumValue("AlternateEmail", WinClient.Presentation.Components.Enums.IconType.AlternateEmail);
                userXamlType.AddEnumValue("LeftPrimary", WinClient.Presentation.Components.Enums.IconType.LeftPrimary);
                userXamlType.AddEnumValue("RightPrimary", WinClient.Presentation.Components.Enums.IconType.RightPrimary);
                userXamlType.AddEnumValue("UpPrimary", WinClient.Presentation.Components.Enums.IconType.UpPrimary);
                userXamlType.AddEnumValue("DownPrimary", WinClient.Presentation.Components.Enums.IconType.DownPrimary);
                userXamlType.AddEnumValue("LeftSecondary", WinClient.Presentation.Components.Enums.IconType.LeftSecondary);
                userXamlType.AddEnumValue("RightSecondary", WinClient.Presentation.Components.Enums.IconType.RightSecondary);
                userXamlType.AddEnumValue("Left", WinClient.Presentation.Components.Enums.IconType.Left);
                userXamlType.AddEnumValue("Right", WinClient.Presentation.Components.Enums.IconType.Right);
                userXamlType.AddEnumValue("Up", WinClient.Presentation.Components.Enums.IconType.Up);
                userXamlType.AddEnumValue("Down", WinClient.Presentation.Components.Enums.IconType.Down);
                userXamlType.AddEnumValue("LeftDouble", WinClient.Presentation.Components.Enums.IconType.LeftDouble);
                userXamlType.AddEnumValue("RightDouble", WinClient.Presentation.Components.Enums.IconType.RightDouble);
                userXamlType.AddEnumValue("UpDouble", WinClient.Presentation.Components.Enums.IconType.UpDouble);
                userXamlType.AddEnumValue("DownDouble", WinClient.Presentation.Components.Enums.IconType.DownDouble);
                userXamlType.AddEnumValue("FullScreenExpand", WinClient.Presentation.Components.Enums.IconType.FullScreenExpand);
                userXamlType.AddEnumValue("FullScreenCollapse", WinClient.Presentation.Components.Enums.IconType.FullScreenCollapse);
                userXamlType.AddEnumValue("ArrowCornerDown", WinClient.Presentation.Components.Enums.IconType.ArrowCornerDown);
                userXamlType.AddEnumValue("Refresh", WinClient.Presentation.Components.Enums.IconType.Refresh);
                userXamlType.AddEnumValue("Direction", WinClient.Presentation.Components.Enums.IconType.Direction);
                userXamlType.AddEnumValue("Expand", WinClient.Presentation.Components.Enums.IconType.Expand);
                userXamlType.AddEnumValue("Move", WinClient.Presentation.Components.Enums.IconType.Move);
                userXamlType.AddEnumValue("Minimize", WinClient.Presentation.Components.Enums.IconType.Minimize);
                userXamlType.AddEnumValue("Maximize", WinClient.Presentation.Components.Enums.IconType.Maximize);
                userXamlType.AddEnumValue("Backspace", WinClient.Presentation.Components.Enums.IconType.Backspace);
                userXamlType.AddEnumValue("Close", WinClient.Presentation.Components.Enums.IconType.Close);
                userXamlType.AddEnumValue("Draggable", WinClient.Presentation.Components.Enums.IconType.Draggable);
                userXamlType.AddEnumValue("OpenInNew", WinClient.Presentation.Components.Enums.IconType.OpenInNew);
                userXamlType.AddEnumValue("OpenInFull", WinClient.Presentation.Components.Enums.IconType.OpenInFull);
                userXamlType.AddEnumValue("MoreDotsHorizontal", WinClient.Presentation.Components.Enums.IconType.MoreDotsHorizontal);
                userXamlType.AddEnumValue("MoreDotsVertical", WinClient.Presentation.Components.Enums.IconType.MoreDotsVertical);
                userXamlType.AddEnumValue("BackToTop", WinClient.Presentation.Components.Enums.IconType.BackToTop);
                userXamlType.AddEnumValue("Chat", WinClient.Presentation.Components.Enums.IconType.Chat);
                userXamlType.AddEnumValue("Send", WinClient.Presentation.Components.Enums.IconType.Send);
                userXamlType.AddEnumValue("Mail", WinClient.Presentation.Components.Enums.IconType.Mail);
                userXamlType.AddEnumValue("Accept", WinClient.Presentation.Components.Enums.IconType.Accept);
                userXamlType.AddEnumValue("Deny", WinClient.Presentation.Components.Enums.IconType.Deny);
                userXamlType.AddEnumValue("Block", WinClient.Presentation.Components.Enums.IconType.Block);
                userXamlType.AddEnumValue("CheckmarkRound", WinClient.Presentation.Components.Enums.IconType.CheckmarkRound);
                userXamlType.AddEnumValue("Plus", WinClient.Presentation.Components.Enums.IconType.Plus);
                userXamlType.AddEnumValue("Minus", WinClient.Presentation.Components.Enums.IconType.Minus);
                userXamlType.AddEnumValue("Shuffle", WinClient.Presentation.Components.Enums.IconType.Shuffle);
                userXamlType.AddEnumValue("PlayRound", WinClient.Presentation.Components.Enums.IconType.PlayRound);
                userXamlType.AddEnumValue("Stop", WinClient.Presentation.Components.Enums.IconType.Stop);
                userXamlType.AddEnumValue("Pause", WinClient.Presentation.Components.Enums.IconType.Pause);
                userXamlType.AddEnumValue("Play", WinClient.Presentation.Components.Enums.IconType.Play);
                userXamlType.AddEnumValue("LiveStream", WinClient.Presentation.Components.Enums.IconType.LiveStream);
                userXamlType.AddEnumValue("Bluetooth", WinClient.Presentation.Components.Enums.IconType.Bluetooth);
                userXamlType.AddEnumValue("ConnectionIndicatorHigh", WinClient.Presentation.Components.Enums.IconType.ConnectionIndicatorHigh);
                userXamlType.AddEnumValue("ConnectionIndicatorMedium", WinClient.Presentation.Components.Enums.IconType.ConnectionIndicatorMedium);
                userXamlType.AddEnumValue("ConnectionIndicatorLow", WinClient.Presentation.Components.Enums.IconType.ConnectionIndicatorLow);
                userXamlType.AddEnumValue("ConnectionIndicatorVeryLow", WinClient.Presentation.Components.Enums.IconType.ConnectionIndicatorVeryLow);
                userXamlType.AddEnumValue("Bandwidth", WinClient.Presentation.Components.Enums.IconType.Bandwidth);
                userXamlType.AddEnumValue("BreakoutRooms", WinClient.Presentation.Components.Enums.IconType.BreakoutRooms);
                userXamlType.AddEnumValue("LiveCaptionsLine", WinClient.Presentation.Components.Enums.IconType.LiveCaptionsLine);
                userXamlType.AddEnumValue("LiveCaptionsFilled", WinClient.Presentation.Components.Enums.IconType.LiveCaptionsFilled);
                userXamlType.AddEnumValue("RaiseHandFilled", WinClient.Presentation.Components.Enums.IconType.RaiseHandFilled);
                userXamlType.AddEnumValue("RaiseHandOutlined", WinClient.Presentation.Components.Enums.IconType.RaiseHandOutlined);
                userXamlType.AddEnumValue("SharingNowYes", WinClient.Presentation.Components.Enums.IconType.SharingNowYes);
                userXamlType.AddEnumValue("SharingNowNo", WinClient.Presentation.Components.Enums.IconType.SharingNowNo);
                userXamlType.AddEnumValue("Transcript", WinClient.Presentation.Components.Enums.IconType.Transcript);
                userXamlType.AddEnumValue("DualScreen", WinClient.Presentation.Components.Enums.IconType.DualScreen);
                userXamlType.AddEnumValue("BackgroundBlur", WinClient.Presentation.Components.Enums.IconType.BackgroundBlur);
                userXamlType.AddEnumValue("Interpretation", WinClient.Presentation.Components.Enums.IconType.Interpretation);
                userXamlType.AddEnumValue("ShareLine", WinClient.Presentation.Components.Enums.IconType.ShareLine);
                userXamlType.AddEnumValue("ShareFilled", WinClient.Presentation.Components.Enums.IconType.ShareFilled);
                userXamlType.AddEnumValue("RemoteControl", WinClient.Presentation.Components.Enums.IconType.RemoteControl);
                userXamlType.AddEnumValue("Fecc", WinClient.Presentation.Components.Enums.IconType.Fecc);
                userXamlType.AddEnumValue("Recording", WinClient.Presentation.Components.Enums.IconType.Recording);
                userXamlType.AddEnumValue("Leave", WinClient.Presentation.Components.Enums.IconType.Leave);
                userXamlType.AddEnumValue("VideoSystems", WinClient.Presentation.Components.Enums.IconType.VideoSystems);
                userXamlType.AddEnumValue("MeetingRoom", WinClient.Presentation.Components.Enums.IconType.MeetingRoom);
                userXamlType.AddEnumValue("Meetings", WinClient.Presentation.Components.Enums.IconType.Meetings);
                userXamlType.AddEnumValue("Theme", WinClient.Presentation.Components.Enums.IconType.Theme);
                userXamlType.AddEnumValue("Pin", WinClient.Presentation.Components.Enums.IconType.Pin);
                userXamlType.AddEnumValue("Location", WinClient.Presentation.Components.Enums.IconType.Location);
                userXamlType.AddEnumValue("Speaker", WinClient.Presentation.Components.Enums.IconType.Speaker);
                userXamlType.AddEnumValue("SpeakerNoSound", WinClient.Presentation.Components.Enums.IconType.SpeakerNoSound);
                userXamlType.AddEnumValue("SpeakerDisabled", WinClient.Presentation.Components.Enums.IconType.SpeakerDisabled);
                userXamlType.AddEnumValue("VideoOffNo", WinClient.Presentation.Components.Enums.IconType.VideoOffNo);
                userXamlType.AddEnumValue("VideoOffYes", WinClient.Presentation.Components.Enums.IconType.VideoOffYes);
                userXamlType.AddEnumValue("MicrophoneOffNo", WinClient.Presentation.Components.Enums.IconType.MicrophoneOffNo);
                userXamlType.AddEnumValue("MicrophoneOffYes", WinClient.Presentation.Components.Enums.IconType.MicrophoneOffYes);
                userXamlType.AddEnumValue("FlipCamera", WinClient.Presentation.Components.Enums.IconType.FlipCamera);
                userXamlType.AddEnumValue("PhoneDiagonal", WinClient.Presentation.Components.Enums.IconType.PhoneDiagonal);
                userXamlType.AddEnumValue("PhoneHorisontal", WinClient.Presentation.Components.Enums.IconType.PhoneHorisontal);
                userXamlType.AddEnumValue("Headset", WinClient.Presentation.Components.Enums.IconType.Headset);
                userXamlType.AddEnumValue("Phone", WinClient.Presentation.Components.Enums.IconType.Phone);
                userXamlType.AddEnumValue("Shield", WinClient.Presentation.Components.Enums.IconType.Shield);
                userXamlType.AddEnumValue("Lock", WinClient.Presentation.Components.Enums.IconType.Lock);
                userXamlType.AddEnumValue("Unlock", WinClient.Presentation.Components.Enums.IconType.Unlock);
                userXamlType.AddEnumValue("PasswordHiddenNo", WinClient.Presentation.Components.Enums.IconType.PasswordHiddenNo);
                userXamlType.AddEnumValue("PasswordHiddenYes", WinClient.Presentation.Components.Enums.IconType.PasswordHiddenYes);
                userXamlType.AddEnumValue("Key", WinClient.Presentation.Components.Enums.IconType.Key);
                userXamlType.AddEnumValue("ShieldCheckmark", WinClient.Presentation.Components.Enums.IconType.ShieldCheckmark);
                userXamlType.AddEnumValue("Billing", WinClient.Presentation.Components.Enums.IconType.Billing);
                userXamlType.AddEnumValue("AnalyticsChart", WinClient.Presentation.Components.Enums.IconType.AnalyticsChart);
                userXamlType.AddEnumValue("AnalyticsProgress", WinClient.Presentation.Components.Enums.IconType.AnalyticsProgress);
                userXamlType.AddEnumValue("Hospital", WinClient.Presentation.Components.Enums.IconType.Hospital);
                userXamlType.AddEnumValue("Stethoscope", WinClient.Presentation.Components.Enums.IconType.Stethoscope);
                userXamlType.AddEnumValue("EcgHeart", WinClient.Presentation.Components.Enums.IconType.EcgHeart);
                userXamlType.AddEnumValue("Fluid", WinClient.Presentation.Components.Enums.IconType.Fluid);
                userXamlType.AddEnumValue("Nurse", WinClient.Presentation.Components.Enums.IconType.Nurse);
                userXamlType.AddEnumValue("Sick", WinClient.Presentation.Components.Enums.IconType.Sick);
                userXamlType.AddEnumValue("CaptionMinimize", WinClient.Presentation.Components.Enums.IconType.CaptionMinimize);
                userXamlType.AddEnumValue("CaptionMaximize", WinClient.Presentation.Components.Enums.IconType.CaptionMaximize);
                userXamlType.AddEnumValue("CaptionClose", WinClient.Presentation.Components.Enums.IconType.CaptionClose);
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 17:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_17_IconSize;
                userXamlType.AddEnumValue("Unspecified", WinClient.Presentation.Components.Enums.IconSize.Unspecified);
                userXamlType.AddEnumValue("Small", WinClient.Presentation.Components.Enums.IconSize.Small);
                userXamlType.AddEnumValue("Medium", WinClient.Presentation.Components.Enums.IconSize.Medium);
                userXamlType.AddEnumValue("Large", WinClient.Presentation.Components.Enums.IconSize.Large);
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 18:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 19:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Button"));
                userXamlType.Activator = Activate_19_IconButton;
                userXamlType.StaticInitializer = StaticInitializer_19_IconButton;
                userXamlType.AddMemberName("IconType");
                userXamlType.AddMemberName("IconSize");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 20:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_20_IconDropDown;
                userXamlType.StaticInitializer = StaticInitializer_20_IconDropDown;
                userXamlType.AddMemberName("SelectedItem");
                userXamlType.AddMemberName("ItemsSource");
                userXamlType.AddMemberName("IconType");
                userXamlType.AddMemberName("IconSize");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 21:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_21_BoolToObjectConverter;
                userXamlType.StaticInitializer = StaticInitializer_21_BoolToObjectConverter;
                userXamlType.AddMemberName("FalseValue");
                userXamlType.AddMemberName("TrueValue");
                xamlType = userXamlType;
                }
                break;
            case 22:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 23:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.MenuFlyoutItem"));
                userXamlType.Activator = Activate_23_MenuFlyoutItem;
                userXamlType.StaticInitializer = StaticInitializer_23_MenuFlyoutItem;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 24:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 25:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TextBox"));
                userXamlType.Activator = Activate_25_TextBox;
                userXamlType.StaticInitializer = StaticInitializer_25_TextBox;
                userXamlType.AddMemberName("Label");
                userXamlType.AddMemberName("HasError");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 26:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 27:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Primitives.ToggleButton"));
                userXamlType.Activator = Activate_27_ToggleButton;
                userXamlType.StaticInitializer = StaticInitializer_27_ToggleButton;
                userXamlType.AddMemberName("Size");
                userXamlType.AddMemberName("Type");
                userXamlType.AddMemberName("Spacing");
                userXamlType.AddMemberName("LeftIcon");
                userXamlType.AddMemberName("RightIcon");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 28:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 29:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ToggleMenuFlyoutItem"));
                userXamlType.Activator = Activate_29_ToggleSwitchMenuFlyoutItem;
                userXamlType.StaticInitializer = StaticInitializer_29_ToggleSwitchMenuFlyoutItem;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 30:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 31:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_31_AudioLevelBar;
                userXamlType.StaticInitializer = StaticInitializer_31_AudioLevelBar;
                userXamlType.AddMemberName("Level");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 32:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 33:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Button"));
                userXamlType.Activator = Activate_33_CameraButton;
                userXamlType.StaticInitializer = StaticInitializer_33_CameraButton;
                userXamlType.AddMemberName("State");
                userXamlType.AddMemberName("IconType");
                userXamlType.AddMemberName("PreFlight");
                userXamlType.AddMemberName("MuteUnmuteCommand");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 34:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_34_DeviceState;
                userXamlType.AddEnumValue("Active", WinClient.Domain.Enums.DeviceState.Active);
                userXamlType.AddEnumValue("Muted", WinClient.Domain.Enums.DeviceState.Muted);
                userXamlType.AddEnumValue("Revoked", WinClient.Domain.Enums.DeviceState.Revoked);
                userXamlType.AddEnumValue("Busy", WinClient.Domain.Enums.DeviceState.Busy);
                userXamlType.AddEnumValue("Error", WinClient.Domain.Enums.DeviceState.Error);
                xamlType = userXamlType;
                }
                break;
            case 35:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_35_ICommand;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 36:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.StaticInitializer = StaticInitializer_36_Interaction;
                userXamlType.AddMemberName("Behaviors");
                xamlType = userXamlType;
                }
                break;
            case 37:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObjectCollection"));
                userXamlType.StaticInitializer = StaticInitializer_37_BehaviorCollection;
                userXamlType.CollectionAdd = VectorAdd_37_BehaviorCollection;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 38:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 39:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Trigger"));
                userXamlType.Activator = Activate_39_EventTriggerBehavior;
                userXamlType.StaticInitializer = StaticInitializer_39_EventTriggerBehavior;
                userXamlType.SetContentPropertyName("Microsoft.Xaml.Interactivity.Trigger.Actions");
                userXamlType.AddMemberName("EventName");
                userXamlType.AddMemberName("SourceObject");
                xamlType = userXamlType;
                }
                break;
            case 40:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Behavior"));
                userXamlType.StaticInitializer = StaticInitializer_40_Trigger;
                userXamlType.SetContentPropertyName("Microsoft.Xaml.Interactivity.Trigger.Actions");
                userXamlType.AddMemberName("Actions");
                xamlType = userXamlType;
                }
                break;
            case 41:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.StaticInitializer = StaticInitializer_41_Behavior;
                userXamlType.AddMemberName("AssociatedObject");
                xamlType = userXamlType;
                }
                break;
            case 42:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObjectCollection"));
                userXamlType.StaticInitializer = StaticInitializer_42_ActionCollection;
                userXamlType.CollectionAdd = VectorAdd_42_ActionCollection;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 43:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_43_ChangePropertyAction;
                userXamlType.StaticInitializer = StaticInitializer_43_ChangePropertyAction;
                userXamlType.AddMemberName("PropertyName");
                userXamlType.AddMemberName("TargetObject");
                userXamlType.AddMemberName("Value");
                xamlType = userXamlType;
                }
                break;
            case 44:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 45:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.StaticInitializer = StaticInitializer_45_TextBoxExtensions;
                userXamlType.AddMemberName("ResourceParameter");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 46:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Panel"));
                userXamlType.Activator = Activate_46_WrapPanel;
                userXamlType.StaticInitializer = StaticInitializer_46_WrapPanel;
                userXamlType.AddMemberName("Orientation");
                userXamlType.AddMemberName("HorizontalSpacing");
                userXamlType.AddMemberName("VerticalSpacing");
                userXamlType.AddMemberName("Padding");
                userXamlType.AddMemberName("StretchChild");
                xamlType = userXamlType;
                }
                break;
            case 47:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 48:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 49:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                userXamlType.StaticInitializer = StaticInitializer_49_Thickness;
                userXamlType.AddMemberName("Left");
                userXamlType.AddMemberName("Top");
                userXamlType.AddMemberName("Right");
                userXamlType.AddMemberName("Bottom");
                xamlType = userXamlType;
                }
                break;
            case 50:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_50_StretchChild;
                userXamlType.AddEnumValue("None", global::CommunityToolkit.WinUI.Controls.StretchChild.None);
                userXamlType.AddEnumValue("Last", global::CommunityToolkit.WinUI.Controls.StretchChild.Last);
                xamlType = userXamlType;
                }
                break;
            case 51:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_51_ChatInput;
                userXamlType.StaticInitializer = StaticInitializer_51_ChatInput;
                userXamlType.AddMemberName("Emojis");
                userXamlType.AddMemberName("Text");
                userXamlType.AddMemberName("Recipient");
                userXamlType.AddMemberName("SendCommand");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 52:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 53:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<String>"));
                userXamlType.StaticInitializer = StaticInitializer_53_ObservableCollection;
                userXamlType.CollectionAdd = VectorAdd_53_ObservableCollection;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 54:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).Activator = Activate_54_Collection;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_54_Collection;
                ((XamlUserType)xamlType).CollectionAdd = VectorAdd_54_Collection;
                }
                break;
            case 55:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userXamlType.Activator = Activate_55_ConnectionBanner;
                userXamlType.StaticInitializer = StaticInitializer_55_ConnectionBanner;
                userXamlType.AddMemberName("Reconnecting");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 56:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Trigger"));
                userXamlType.Activator = Activate_56_DataTriggerBehavior;
                userXamlType.StaticInitializer = StaticInitializer_56_DataTriggerBehavior;
                userXamlType.SetContentPropertyName("Microsoft.Xaml.Interactivity.Trigger.Actions");
                userXamlType.AddMemberName("Binding");
                userXamlType.AddMemberName("Value");
                userXamlType.AddMemberName("ComparisonCondition");
                xamlType = userXamlType;
                }
                break;
            case 57:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_57_ComparisonConditionType;
                userXamlType.AddEnumValue("Equal", global::Microsoft.Xaml.Interactivity.ComparisonConditionType.Equal);
                userXamlType.AddEnumValue("NotEqual", global::Microsoft.Xaml.Interactivity.ComparisonConditionType.NotEqual);
                userXamlType.AddEnumValue("LessThan", global::Microsoft.Xaml.Interactivity.ComparisonConditionType.LessThan);
                userXamlType.AddEnumValue("LessThanOrEqual", global::Microsoft.Xaml.Interactivity.ComparisonConditionType.LessThanOrEqual);
                userXamlType.AddEnumValue("GreaterThan", global::Microsoft.Xaml.Interactivity.ComparisonConditionType.GreaterThan);
                userXamlType.AddEnumValue("GreaterThanOrEqual", global::Microsoft.Xaml.Interactivity.ComparisonConditionType.GreaterThanOrEqual);
                xamlType = userXamlType;
                }
                break;
            case 58:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_58_ControlStoryboardAction;
                userXamlType.StaticInitializer = StaticInitializer_58_ControlStoryboardAction;
                userXamlType.AddMemberName("ControlStoryboardOption");
                userXamlType.AddMemberName("Storyboard");
                xamlType = userXamlType;
                }
                break;
            case 59:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_59_ControlStoryboardOption;
                userXamlType.AddEnumValue("Play", global::Microsoft.Xaml.Interactivity.ControlStoryboardOption.Play);
                userXamlType.AddEnumValue("Stop", global::Microsoft.Xaml.Interactivity.ControlStoryboardOption.Stop);
                userXamlType.AddEnumValue("TogglePlayPause", global::Microsoft.Xaml.Interactivity.ControlStoryboardOption.TogglePlayPause);
                userXamlType.AddEnumValue("Pause", global::Microsoft.Xaml.Interactivity.ControlStoryboardOption.Pause);
                userXamlType.AddEnumValue("Resume", global::Microsoft.Xaml.Interactivity.ControlStoryboardOption.Resume);
                userXamlType.AddEnumValue("SkipToFill", global::Microsoft.Xaml.Interactivity.ControlStoryboardOption.SkipToFill);
                xamlType = userXamlType;
                }
                break;
            case 60:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 61:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Button"));
                userXamlType.Activator = Activate_61_ControlButton;
                userXamlType.StaticInitializer = StaticInitializer_61_ControlButton;
                userXamlType.AddMemberName("Control");
                userXamlType.AddMemberName("IconSource");
                userXamlType.AddMemberName("IconSourceInverted");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 62:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_62_MediaControl;
                userXamlType.AddEnumValue("BackgroundBlur", WinClient.Domain.Enums.MediaControl.BackgroundBlur);
                userXamlType.AddEnumValue("Camera", WinClient.Domain.Enums.MediaControl.Camera);
                userXamlType.AddEnumValue("Microphone", WinClient.Domain.Enums.MediaControl.Microphone);
                userXamlType.AddEnumValue("Speaker", WinClient.Domain.Enums.MediaControl.Speaker);
                xamlType = userXamlType;
                }
                break;
            case 63:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 64:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.IconElement"));
                userXamlType.Activator = Activate_64_ImageIcon;
                userXamlType.StaticInitializer = StaticInitializer_64_ImageIcon;
                userXamlType.AddMemberName("Source");
                xamlType = userXamlType;
                }
                break;
            case 65:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 66:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_66_DeviceDropdown;
                userXamlType.StaticInitializer = StaticInitializer_66_DeviceDropdown;
                userXamlType.AddMemberName("Control");
                userXamlType.AddMemberName("IconType");
                userXamlType.AddMemberName("SelectedItem");
                userXamlType.AddMemberName("Faulted");
                userXamlType.AddMemberName("ItemsSource");
                userXamlType.AddMemberName("PickCommand");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 67:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                userXamlType.StaticInitializer = StaticInitializer_67_DeviceModel;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 68:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_68_ObservableObject;
                }
                break;
            case 69:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_69_IEnumerable;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 70:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Button"));
                userXamlType.Activator = Activate_70_DialButton;
                userXamlType.StaticInitializer = StaticInitializer_70_DialButton;
                userXamlType.AddMemberName("Digit");
                userXamlType.AddMemberName("DigitKey");
                userXamlType.AddMemberName("DigitLetters");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 71:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_71_DtmfDigit;
                userXamlType.AddEnumValue("Pound", WinClient.Domain.Enums.DtmfDigit.Pound);
                userXamlType.AddEnumValue("Star", WinClient.Domain.Enums.DtmfDigit.Star);
                userXamlType.AddEnumValue("Zero", WinClient.Domain.Enums.DtmfDigit.Zero);
                userXamlType.AddEnumValue("One", WinClient.Domain.Enums.DtmfDigit.One);
                userXamlType.AddEnumValue("Two", WinClient.Domain.Enums.DtmfDigit.Two);
                userXamlType.AddEnumValue("Three", WinClient.Domain.Enums.DtmfDigit.Three);
                userXamlType.AddEnumValue("Four", WinClient.Domain.Enums.DtmfDigit.Four);
                userXamlType.AddEnumValue("Five", WinClient.Domain.Enums.DtmfDigit.Five);
                userXamlType.AddEnumValue("Six", WinClient.Domain.Enums.DtmfDigit.Six);
                userXamlType.AddEnumValue("Seven", WinClient.Domain.Enums.DtmfDigit.Seven);
                userXamlType.AddEnumValue("Eight", WinClient.Domain.Enums.DtmfDigit.Eight);
                userXamlType.AddEnumValue("Nine", WinClient.Domain.Enums.DtmfDigit.Nine);
                xamlType = userXamlType;
                }
                break;
            case 72:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userXamlType.Activator = Activate_72_FloatingContent;
                userXamlType.StaticInitializer = StaticInitializer_72_FloatingContent;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 73:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userXamlType.Activator = Activate_73_HintTooltip;
                userXamlType.StaticInitializer = StaticInitializer_73_HintTooltip;
                userXamlType.AddMemberName("Show");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 74:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userXamlType.Activator = Activate_74_Expander;
                userXamlType.StaticInitializer = StaticInitializer_74_Expander;
                userXamlType.AddMemberName("IsExpanded");
                userXamlType.AddMemberName("Header");
                userXamlType.AddMemberName("ExpandDirection");
                userXamlType.AddMemberName("HeaderTemplate");
                userXamlType.AddMemberName("HeaderTemplateSelector");
                userXamlType.AddMemberName("TemplateSettings");
                xamlType = userXamlType;
                }
                break;
            case 75:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_75_ExpandDirection;
                userXamlType.AddEnumValue("Down", global::Microsoft.UI.Xaml.Controls.ExpandDirection.Down);
                userXamlType.AddEnumValue("Up", global::Microsoft.UI.Xaml.Controls.ExpandDirection.Up);
                xamlType = userXamlType;
                }
                break;
            case 76:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 77:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 78:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.StaticInitializer = StaticInitializer_78_ExpanderTemplateSettings;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 79:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ItemsControl"));
                userXamlType.Activator = Activate_79_ListExpander;
                userXamlType.StaticInitializer = StaticInitializer_79_ListExpander;
                userXamlType.AddMemberName("HeaderText");
                userXamlType.AddMemberName("HeaderSubText");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 80:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 81:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 82:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.IconElement"));
                userXamlType.Activator = Activate_82_AnimatedIcon;
                userXamlType.StaticInitializer = StaticInitializer_82_AnimatedIcon;
                userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.AnimatedIcon.Source");
                userXamlType.AddMemberName("Source");
                userXamlType.AddMemberName("FallbackIconSource");
                userXamlType.AddMemberName("MirroredWhenRightToLeft");
                userXamlType.AddMemberName("State");
                xamlType = userXamlType;
                }
                break;
            case 83:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_83_IAnimatedVisualSource2;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 84:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 85:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.Activator = Activate_85_AnimatedChevronUpDownSmallVisualSource;
                userXamlType.StaticInitializer = StaticInitializer_85_AnimatedChevronUpDownSmallVisualSource;
                userXamlType.AddMemberName("Markers");
                xamlType = userXamlType;
                }
                break;
            case 86:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_86_IReadOnlyDictionary;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 87:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userXamlType.Activator = Activate_87_LoadingSpinner;
                userXamlType.StaticInitializer = StaticInitializer_87_LoadingSpinner;
                userXamlType.AddMemberName("IsLoading");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 88:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.MenuFlyoutItem"));
                userXamlType.Activator = Activate_88_RadioMenuFlyoutItem;
                userXamlType.StaticInitializer = StaticInitializer_88_RadioMenuFlyoutItem;
                userXamlType.AddMemberName("GroupName");
                userXamlType.AddMemberName("IsChecked");
                userXamlType.AddMemberName("AreCheckStatesEnabled");
                xamlType = userXamlType;
                }
                break;
            case 89:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 90:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_90_MediaOptionDropdown;
                userXamlType.StaticInitializer = StaticInitializer_90_MediaOptionDropdown;
                userXamlType.AddMemberName("Option");
                userXamlType.AddMemberName("SwitchOptionCommand");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 91:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_91_MediaOption;
                userXamlType.AddEnumValue("Video", WinClient.Domain.Enums.MediaOption.Video);
                userXamlType.AddEnumValue("Audio", WinClient.Domain.Enums.MediaOption.Audio);
                userXamlType.AddEnumValue("Preso", WinClient.Domain.Enums.MediaOption.Preso);
                xamlType = userXamlType;
                }
                break;
            case 92:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 93:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Button"));
                userXamlType.Activator = Activate_93_MicrophoneButton;
                userXamlType.StaticInitializer = StaticInitializer_93_MicrophoneButton;
                userXamlType.AddMemberName("State");
                userXamlType.AddMemberName("IconType");
                userXamlType.AddMemberName("LevelAnimated");
                userXamlType.AddMemberName("Level");
                userXamlType.AddMemberName("LevelBrush");
                userXamlType.AddMemberName("PreFlight");
                userXamlType.AddMemberName("MuteUnmuteCommand");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 94:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 95:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 96:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_96_MultiStepItem;
                userXamlType.StaticInitializer = StaticInitializer_96_MultiStepItem;
                userXamlType.AddMemberName("Number");
                userXamlType.AddMemberName("Text");
                userXamlType.AddMemberName("Completed");
                userXamlType.AddMemberName("Failed");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 97:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_97_NetworkBanner;
                userXamlType.StaticInitializer = StaticInitializer_97_NetworkBanner;
                userXamlType.AddMemberName("NetworkLost");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 98:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_98_ParticipantCounter;
                userXamlType.StaticInitializer = StaticInitializer_98_ParticipantCounter;
                userXamlType.AddMemberName("Counter");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 99:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_99_DoubleToObjectConverter;
                userXamlType.StaticInitializer = StaticInitializer_99_DoubleToObjectConverter;
                userXamlType.AddMemberName("FalseValue");
                userXamlType.AddMemberName("GreaterThan");
                userXamlType.AddMemberName("TrueValue");
                userXamlType.AddMemberName("NullValue");
                userXamlType.AddMemberName("LessThan");
                xamlType = userXamlType;
                }
                break;
            case 100:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userXamlType.Activator = Activate_100_PersistentTooltip;
                userXamlType.StaticInitializer = StaticInitializer_100_PersistentTooltip;
                userXamlType.AddMemberName("Show");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 101:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_101_PinBox;
                userXamlType.StaticInitializer = StaticInitializer_101_PinBox;
                userXamlType.AddMemberName("Password");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 102:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userXamlType.Activator = Activate_102_RegistrationBanner;
                userXamlType.StaticInitializer = StaticInitializer_102_RegistrationBanner;
                userXamlType.AddMemberName("ReconnectingDelay");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 103:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 104:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.StaticInitializer = StaticInitializer_104_TextBlockExtensions;
                userXamlType.AddMemberName("ResourceParameter");
                userXamlType.AddMemberName("CharacterCasing");
                userXamlType.AddMemberName("Inlines");
                userXamlType.AddMemberName("InlinesChangedCommand");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 105:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 106:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 107:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_107_IEnumerable;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 108:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.TextBox"));
                userXamlType.Activator = Activate_108_SearchBox;
                userXamlType.StaticInitializer = StaticInitializer_108_SearchBox;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 109:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_109_SearchTip;
                userXamlType.StaticInitializer = StaticInitializer_109_SearchTip;
                userXamlType.AddMemberName("IsOpen");
                userXamlType.AddMemberName("IsSignedIn");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 110:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_110_Skeleton;
                userXamlType.StaticInitializer = StaticInitializer_110_Skeleton;
                userXamlType.AddMemberName("Duration");
                userXamlType.AddMemberName("IsActive");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 111:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_111_TimeSpan;
                }
                break;
            case 112:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Button"));
                userXamlType.Activator = Activate_112_StarButton;
                userXamlType.StaticInitializer = StaticInitializer_112_StarButton;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 113:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Button"));
                userXamlType.Activator = Activate_113_SystemButton;
                userXamlType.StaticInitializer = StaticInitializer_113_SystemButton;
                userXamlType.AddMemberName("IconType");
                userXamlType.AddMemberName("IconSize");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 114:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userXamlType.Activator = Activate_114_ValidationPasswordBox;
                userXamlType.StaticInitializer = StaticInitializer_114_ValidationPasswordBox;
                userXamlType.AddMemberName("Password");
                userXamlType.AddMemberName("HeaderText");
                userXamlType.AddMemberName("PlaceholderText");
                userXamlType.AddMemberName("PropertyName");
                userXamlType.AddMemberName("HasError");
                userXamlType.AddMemberName("DisplayError");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 115:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userXamlType.Activator = Activate_115_ValidationTextBox;
                userXamlType.StaticInitializer = StaticInitializer_115_ValidationTextBox;
                userXamlType.AddMemberName("Text");
                userXamlType.AddMemberName("HeaderText");
                userXamlType.AddMemberName("PlaceholderText");
                userXamlType.AddMemberName("PropertyName");
                userXamlType.AddMemberName("HasError");
                userXamlType.AddMemberName("DisplayError");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 116:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                userXamlType.StaticInitializer = StaticInitializer_116_Color;
                userXamlType.AddMemberName("A");
                userXamlType.AddMemberName("R");
                userXamlType.AddMemberName("G");
                userXamlType.AddMemberName("B");
                xamlType = userXamlType;
                }
                break;
            case 117:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                userXamlType.StaticInitializer = StaticInitializer_117_Byte;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 118:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 119:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 120:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_120_ProgressRing;
                userXamlType.StaticInitializer = StaticInitializer_120_ProgressRing;
                userXamlType.AddMemberName("IsActive");
                userXamlType.AddMemberName("IsIndeterminate");
                userXamlType.AddMemberName("Maximum");
                userXamlType.AddMemberName("Minimum");
                userXamlType.AddMemberName("TemplateSettings");
                userXamlType.AddMemberName("Value");
                xamlType = userXamlType;
                }
                break;
            case 121:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.StaticInitializer = StaticInitializer_121_ProgressRingTemplateSettings;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 122:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 123:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.WinUI.Converters.EmptyStringToObjectConverter"));
                ((XamlUserType)xamlType).Activator = Activate_123_StringVisibilityConverter;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_123_StringVisibilityConverter;
                }
                break;
            case 124:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.WinUI.Converters.EmptyObjectToObjectConverter"));
                ((XamlUserType)xamlType).Activator = Activate_124_EmptyStringToObjectConverter;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_124_EmptyStringToObjectConverter;
                }
                break;
            case 125:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_125_EmptyObjectToObjectConverter;
                userXamlType.StaticInitializer = StaticInitializer_125_EmptyObjectToObjectConverter;
                userXamlType.AddMemberName("NotEmptyValue");
                userXamlType.AddMemberName("EmptyValue");
                xamlType = userXamlType;
                }
                break;
            case 126:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.Activator = Activate_126_AnimatedChevronDownSmallVisualSource;
                userXamlType.StaticInitializer = StaticInitializer_126_AnimatedChevronDownSmallVisualSource;
                userXamlType.AddMemberName("Markers");
                xamlType = userXamlType;
                }
                break;
            case 127:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                userXamlType.StaticInitializer = StaticInitializer_127_CornerRadius;
                userXamlType.AddMemberName("TopLeft");
                userXamlType.AddMemberName("TopRight");
                userXamlType.AddMemberName("BottomRight");
                userXamlType.AddMemberName("BottomLeft");
                xamlType = userXamlType;
                }
                break;
            case 128:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 129:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 130:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_130_DeviceType;
                userXamlType.AddEnumValue("Camera", WinClient.Domain.Enums.DeviceType.Camera);
                userXamlType.AddEnumValue("Microphone", WinClient.Domain.Enums.DeviceType.Microphone);
                userXamlType.AddEnumValue("Speaker", WinClient.Domain.Enums.DeviceType.Speaker);
                xamlType = userXamlType;
                }
                break;
            case 131:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_131_PulseVideoView;
                userXamlType.StaticInitializer = StaticInitializer_131_PulseVideoView;
                userXamlType.AddMemberName("Handle");
                userXamlType.AddMemberName("ResizeCommand");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 132:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                userXamlType.StaticInitializer = StaticInitializer_132_IntPtr;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 133:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userXamlType.Activator = Activate_133_TeachingTip;
                userXamlType.StaticInitializer = StaticInitializer_133_TeachingTip;
                userXamlType.AddMemberName("PlacementMargin");
                userXamlType.AddMemberName("PreferredPlacement");
                userXamlType.AddMemberName("Target");
                userXamlType.AddMemberName("ActionButtonCommand");
                userXamlType.AddMemberName("ActionButtonCommandParameter");
                userXamlType.AddMemberName("ActionButtonContent");
                userXamlType.AddMemberName("ActionButtonStyle");
                userXamlType.AddMemberName("CloseButtonCommand");
                userXamlType.AddMemberName("CloseButtonCommandParameter");
                userXamlType.AddMemberName("CloseButtonContent");
                userXamlType.AddMemberName("CloseButtonStyle");
                userXamlType.AddMemberName("HeroContent");
                userXamlType.AddMemberName("HeroContentPlacement");
                userXamlType.AddMemberName("IconSource");
                userXamlType.AddMemberName("IsLightDismissEnabled");
                userXamlType.AddMemberName("IsOpen");
                userXamlType.AddMemberName("ShouldConstrainToRootBounds");
                userXamlType.AddMemberName("Subtitle");
                userXamlType.AddMemberName("TailVisibility");
                userXamlType.AddMemberName("TemplateSettings");
                userXamlType.AddMemberName("Title");
                xamlType = userXamlType;
                }
                break;
            case 134:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_134_TeachingTipPlacementMode;
                userXamlType.AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Auto);
                userXamlType.AddEnumValue("Top", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Top);
                userXamlType.AddEnumValue("Bottom", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Bottom);
                userXamlType.AddEnumValue("Left", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Left);
                userXamlType.AddEnumValue("Right", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Right);
                userXamlType.AddEnumValue("TopRight", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.TopRight);
                userXamlType.AddEnumValue("TopLeft", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.TopLeft);
                userXamlType.AddEnumValue("BottomRight", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.BottomRight);
                userXamlType.AddEnumValue("BottomLeft", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.BottomLeft);
                userXamlType.AddEnumValue("LeftTop", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.LeftTop);
                userXamlType.AddEnumValue("LeftBottom", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.LeftBottom);
                userXamlType.AddEnumValue("RightTop", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.RightTop);
                userXamlType.AddEnumValue("RightBottom", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.RightBottom);
                userXamlType.AddEnumValue("Center", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Center);
                xamlType = userXamlType;
                }
                break;
            case 135:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 136:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 137:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 138:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_138_TeachingTipHeroContentPlacementMode;
                userXamlType.AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode.Auto);
                userXamlType.AddEnumValue("Top", global::Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode.Top);
                userXamlType.AddEnumValue("Bottom", global::Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode.Bottom);
                xamlType = userXamlType;
                }
                break;
            case 139:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_139_TeachingTipTailVisibility;
                userXamlType.AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility.Auto);
                userXamlType.AddEnumValue("Visible", global::Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility.Visible);
                userXamlType.AddEnumValue("Collapsed", global::Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility.Collapsed);
                xamlType = userXamlType;
                }
                break;
            case 140:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.StaticInitializer = StaticInitializer_140_TeachingTipTemplateSettings;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 141:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_141_InvokeCommandAction;
                userXamlType.StaticInitializer = StaticInitializer_141_InvokeCommandAction;
                userXamlType.AddMemberName("Command");
                userXamlType.AddMemberName("CommandParameter");
                userXamlType.AddMemberName("InputConverter");
                userXamlType.AddMemberName("InputConverterParameter");
                userXamlType.AddMemberName("InputConverterLanguage");
                xamlType = userXamlType;
                }
                break;
            case 142:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 143:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                userXamlType.StaticInitializer = StaticInitializer_143_ConferencePreviewPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 144:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 145:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseRecipientViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_145_ConferencePreviewViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 146:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableRecipient"));
                userXamlType.StaticInitializer = StaticInitializer_146_BaseRecipientViewModel;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 147:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_147_ObservableRecipient;
                }
                break;
            case 148:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                userXamlType.StaticInitializer = StaticInitializer_148_BasePage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 149:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_149_IBasePageViewModel;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 150:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.Activator = Activate_150_LayoutImageConverter;
                userXamlType.StaticInitializer = StaticInitializer_150_LayoutImageConverter;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 151:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_151_ScrollView;
                userXamlType.StaticInitializer = StaticInitializer_151_ScrollView;
                userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.ScrollView.Content");
                userXamlType.AddMemberName("Content");
                userXamlType.AddMemberName("VerticalScrollBarVisibility");
                userXamlType.AddMemberName("ComputedHorizontalScrollBarVisibility");
                userXamlType.AddMemberName("ComputedHorizontalScrollMode");
                userXamlType.AddMemberName("ComputedVerticalScrollBarVisibility");
                userXamlType.AddMemberName("ComputedVerticalScrollMode");
                userXamlType.AddMemberName("ContentOrientation");
                userXamlType.AddMemberName("CurrentAnchor");
                userXamlType.AddMemberName("ExpressionAnimationSources");
                userXamlType.AddMemberName("ExtentHeight");
                userXamlType.AddMemberName("ExtentWidth");
                userXamlType.AddMemberName("HorizontalAnchorRatio");
                userXamlType.AddMemberName("HorizontalOffset");
                userXamlType.AddMemberName("HorizontalScrollBarVisibility");
                userXamlType.AddMemberName("HorizontalScrollChainMode");
                userXamlType.AddMemberName("HorizontalScrollMode");
                userXamlType.AddMemberName("HorizontalScrollRailMode");
                userXamlType.AddMemberName("IgnoredInputKinds");
                userXamlType.AddMemberName("MaxZoomFactor");
                userXamlType.AddMemberName("MinZoomFactor");
                userXamlType.AddMemberName("ScrollPresenter");
                userXamlType.AddMemberName("ScrollableHeight");
                userXamlType.AddMemberName("ScrollableWidth");
                userXamlType.AddMemberName("State");
                userXamlType.AddMemberName("VerticalAnchorRatio");
                userXamlType.AddMemberName("VerticalOffset");
                userXamlType.AddMemberName("VerticalScrollChainMode");
                userXamlType.AddMemberName("VerticalScrollMode");
                userXamlType.AddMemberName("VerticalScrollRailMode");
                userXamlType.AddMemberName("ViewportHeight");
                userXamlType.AddMemberName("ViewportWidth");
                userXamlType.AddMemberName("ZoomChainMode");
                userXamlType.AddMemberName("ZoomFactor");
                userXamlType.AddMemberName("ZoomMode");
                xamlType = userXamlType;
                }
                break;
            case 152:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_152_ScrollingScrollBarVisibility;
                userXamlType.AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility.Auto);
                userXamlType.AddEnumValue("Visible", global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility.Visible);
                userXamlType.AddEnumValue("Hidden", global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility.Hidden);
                xamlType = userXamlType;
                }
                break;
            case 153:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 154:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_154_ScrollingScrollMode;
                userXamlType.AddEnumValue("Enabled", global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode.Enabled);
                userXamlType.AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode.Disabled);
                userXamlType.AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode.Auto);
                xamlType = userXamlType;
                }
                break;
            case 155:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_155_ScrollingContentOrientation;
                userXamlType.AddEnumValue("Vertical", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.Vertical);
                userXamlType.AddEnumValue("Horizontal", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.Horizontal);
                userXamlType.AddEnumValue("None", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.None);
                userXamlType.AddEnumValue("Both", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.Both);
                xamlType = userXamlType;
                }
                break;
            case 156:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Composition.CompositionObject"));
                userXamlType.StaticInitializer = StaticInitializer_156_CompositionPropertySet;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 157:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_157_CompositionObject;
                }
                break;
            case 158:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_158_ScrollingChainMode;
                userXamlType.AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.ScrollingChainMode.Auto);
                userXamlType.AddEnumValue("Always", global::Microsoft.UI.Xaml.Controls.ScrollingChainMode.Always);
                userXamlType.AddEnumValue("Never", global::Microsoft.UI.Xaml.Controls.ScrollingChainMode.Never);
                xamlType = userXamlType;
                }
                break;
            case 159:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_159_ScrollingRailMode;
                userXamlType.AddEnumValue("Enabled", global::Microsoft.UI.Xaml.Controls.ScrollingRailMode.Enabled);
                userXamlType.AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.ScrollingRailMode.Disabled);
                xamlType = userXamlType;
                }
                break;
            case 160:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_160_ScrollingInputKinds;
                userXamlType.AddEnumValue("None", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.None);
                userXamlType.AddEnumValue("Touch", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Touch);
                userXamlType.AddEnumValue("Pen", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Pen);
                userXamlType.AddEnumValue("MouseWheel", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.MouseWheel);
                userXamlType.AddEnumValue("Keyboard", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Keyboard);
                userXamlType.AddEnumValue("Gamepad", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Gamepad);
                userXamlType.AddEnumValue("All", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.All);
                xamlType = userXamlType;
                }
                break;
            case 161:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"));
                userXamlType.StaticInitializer = StaticInitializer_161_ScrollPresenter;
                userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.Primitives.ScrollPresenter.Content");
                userXamlType.AddMemberName("Content");
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 162:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_162_ScrollingInteractionState;
                userXamlType.AddEnumValue("Idle", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Idle);
                userXamlType.AddEnumValue("Interaction", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Interaction);
                userXamlType.AddEnumValue("Inertia", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Inertia);
                userXamlType.AddEnumValue("Animation", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Animation);
                xamlType = userXamlType;
                }
                break;
            case 163:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_163_ScrollingZoomMode;
                userXamlType.AddEnumValue("Enabled", global::Microsoft.UI.Xaml.Controls.ScrollingZoomMode.Enabled);
                userXamlType.AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.ScrollingZoomMode.Disabled);
                xamlType = userXamlType;
                }
                break;
            case 164:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Grid"));
                userXamlType.Activator = Activate_164_UniformGrid;
                userXamlType.StaticInitializer = StaticInitializer_164_UniformGrid;
                userXamlType.AddMemberName("Columns");
                userXamlType.AddMemberName("Rows");
                userXamlType.AddMemberName("FirstColumn");
                userXamlType.AddMemberName("Orientation");
                userXamlType.AddMemberName("AutoLayout");
                xamlType = userXamlType;
                }
                break;
            case 165:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 166:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                userXamlType.SetBoxedType(GetXamlTypeByName("Boolean"));
                userXamlType.BoxInstance = userXamlType.BoxType<System.Boolean >;
                userXamlType.StaticInitializer = StaticInitializer_166_Nullable;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 167:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.Activator = Activate_167_AnimatedBackVisualSource;
                userXamlType.StaticInitializer = StaticInitializer_167_AnimatedBackVisualSource;
                userXamlType.AddMemberName("Markers");
                xamlType = userXamlType;
                }
                break;
            case 168:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_168_ConferenceLayoutSettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_168_ConferenceLayoutSettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 169:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_169_ConferenceLayoutSettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 170:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseRecipientViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_170_BasePageViewModel;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 171:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_171_ConferenceMenuSettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_171_ConferenceMenuSettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 172:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_172_ConferenceMenuSettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 173:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Primitives.RangeBase"));
                userXamlType.Activator = Activate_173_ProgressBar;
                userXamlType.StaticInitializer = StaticInitializer_173_ProgressBar;
                userXamlType.AddMemberName("IsIndeterminate");
                userXamlType.AddMemberName("ShowPaused");
                userXamlType.AddMemberName("ShowError");
                userXamlType.AddMemberName("TemplateSettings");
                xamlType = userXamlType;
                }
                break;
            case 174:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 175:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.StaticInitializer = StaticInitializer_175_ProgressBarTemplateSettings;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 176:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_176_ConferenceMultimediaSettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_176_ConferenceMultimediaSettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 177:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.PulseDataPageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_177_ConferenceMultimediaSettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 178:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.DataPageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_178_PulseDataPageViewModel;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 179:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_179_DataPageViewModel;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 180:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_180_ConferenceQualitySettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_180_ConferenceQualitySettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 181:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.SettingsBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_181_ConferenceQualitySettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 182:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_182_SettingsBasePageViewModel;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 183:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.Activator = Activate_183_DialogButtonToStringConverter;
                userXamlType.StaticInitializer = StaticInitializer_183_DialogButtonToStringConverter;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 184:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.Activator = Activate_184_ButtonStyleToPrimaryButtonTypeConverter;
                userXamlType.StaticInitializer = StaticInitializer_184_ButtonStyleToPrimaryButtonTypeConverter;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 185:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                userXamlType.StaticInitializer = StaticInitializer_185_DialogPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 186:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseRecipientViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_186_DialogViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 187:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                userXamlType.StaticInitializer = StaticInitializer_187_EulaPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 188:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseRecipientViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_188_EulaViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 189:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Trigger`1<Microsoft.UI.Xaml.FrameworkElement>"));
                userXamlType.Activator = Activate_189_KeyDownTriggerBehavior;
                userXamlType.StaticInitializer = StaticInitializer_189_KeyDownTriggerBehavior;
                userXamlType.SetContentPropertyName("Microsoft.Xaml.Interactivity.Trigger.Actions");
                userXamlType.AddMemberName("Key");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 190:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Trigger"));
                userXamlType.StaticInitializer = StaticInitializer_190_Trigger;
                userXamlType.SetContentPropertyName("Microsoft.Xaml.Interactivity.Trigger.Actions");
                userXamlType.AddMemberName("AssociatedObject");
                xamlType = userXamlType;
                }
                break;
            case 191:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_191_VirtualKey;
                userXamlType.AddEnumValue("None", global::Windows.System.VirtualKey.None);
                userXamlType.AddEnumValue("LeftButton", global::Windows.System.VirtualKey.LeftButton);
                userXamlType.AddEnumValue("RightButton", global::Windows.System.VirtualKey.RightButton);
                userXamlType.AddEnumValue("Cancel", global::Windows.System.VirtualKey.Cancel);
                userXamlType.AddEnumValue("MiddleButton", global::Windows.System.VirtualKey.MiddleButton);
                userXamlType.AddEnumValue("XButton1", global::Windows.System.VirtualKey.XButton1);
                userXamlType.AddEnumValue("XButton2", global::Windows.System.VirtualKey.XButton2);
                userXamlType.AddEnumValue("Back", global::Windows.System.VirtualKey.Back);
                userXamlType.AddEnumValue("Tab", global::Windows.System.VirtualKey.Tab);
                userXamlType.AddEnumValue("Clear", global::Windows.System.VirtualKey.Clear);
                userXamlType.AddEnumValue("Enter", global::Windows.System.VirtualKey.Enter);
                userXamlType.AddEnumValue("Shift", global::Windows.System.VirtualKey.Shift);
                userXamlType.AddEnumValue("Control", global::Windows.System.VirtualKey.Control);
                userXamlType.AddEnumValue("Menu", global::Windows.System.VirtualKey.Menu);
                userXamlType.AddEnumValue("Pause", global::Windows.System.VirtualKey.Pause);
                userXamlType.AddEnumValue("CapitalLock", global::Windows.System.VirtualKey.CapitalLock);
                userXamlType.AddEnumValue("Kana", global::Windows.System.VirtualKey.Kana);
                userXamlType.AddEnumValue("Hangul", global::Windows.System.VirtualKey.Hangul);
                userXamlType.AddEnumValue("ImeOn", global::Windows.System.VirtualKey.ImeOn);
                userXamlType.AddEnumValue("Junja", global::Windows.System.VirtualKey.Junja);
                userXamlType.AddEnumValue("Final", global::Windows.System.VirtualKey.Final);
                userXamlType.AddEnumValue("Hanja", global::Windows.System.VirtualKey.Hanja);
                userXamlType.AddEnumValue("Kanji", global::Windows.System.VirtualKey.Kanji);
                userXamlType.AddEnumValue("ImeOff", global::Windows.System.VirtualKey.ImeOff);
                userXamlType.AddEnumValue("Escape", global::Windows.System.VirtualKey.Escape);
                userXamlType.AddEnumValue("Convert", global::Windows.System.VirtualKey.Convert);
                userXamlType.AddEnumValue("NonConvert", global::Windows.System.VirtualKey.NonConvert);
                userXamlType.AddEnumValue("Accept", global::Windows.System.VirtualKey.Accept);
                userXamlType.AddEnumValue("ModeChange", global::Windows.System.VirtualKey.ModeChange);
                userXamlType.AddEnumValue("Space", global::Windows.System.VirtualKey.Space);
                userXamlType.AddEnumValue("PageUp", global::Windows.System.VirtualKey.PageUp);
                userXamlType.AddEnumValue("PageDown", global::Windows.System.VirtualKey.PageDown);
                userXamlType.AddEnumValue("End", global::Windows.System.VirtualKey.End);
                userXamlType.AddEnumValue("Home", global::Windows.System.VirtualKey.Home);
                userXamlType.AddEnumValue("Left", global::Windows.System.VirtualKey.Left);
                userXamlType.AddEnumValue("Up", global::Windows.System.VirtualKey.Up);
                userXamlType.AddEnumValue("Right", global::Windows.System.VirtualKey.Right);
                userXamlType.AddEnumValue("Down", global::Windows.System.VirtualKey.Down);
                userXamlType.AddEnumValue("Select", global::Windows.System.VirtualKey.Select);
                userXamlType.AddEnumValue("Print", global::Windows.System.VirtualKey.Print);
                userXamlType.AddEnumValue("Execute", global::Windows.System.VirtualKey.Execute);
                userXamlType.AddEnumValue("Snapshot", global::Windows.System.VirtualKey.Snapshot);
                userXamlType.AddEnumValue("Insert", global::Windows.System.VirtualKey.Insert);
                userXamlType.AddEnumValue("Delete", global::Windows.System.VirtualKey.Delete);
                userXamlType.AddEnumValue("Help", global::Windows.System.VirtualKey.Help);
                userXamlType.AddEnumValue("Number0", global::Windows.System.VirtualKey.Number0);
                userXamlType.AddEnumValue("Number1", global::Windows.System.VirtualKey.Number1);
                userXamlType.AddEnumValue("Number2", global::Windows.System.VirtualKey.Number2);
                userXamlType.AddEnumValue("Number3", global::Windows.System.VirtualKey.Number3);
                userXamlType.AddEnumValue("Number4", global::Windows.System.VirtualKey.Number4);
                userXamlType.AddEnumValue("Number5", global::Windows.System.VirtualKey.Number5);
                userXamlType.AddEnumValue("Number6", global::Windows.System.VirtualKey.Number6);
                userXamlType.AddEnumValue("Number7", global::Windows.System.VirtualKey.Number7);
                userXamlType.AddEnumValue("Number8", global::Windows.System.VirtualKey.Number8);
                userXamlType.AddEnumValue("Number9", global::Windows.System.VirtualKey.Number9);
                userXamlType.AddEnumValue("A", global::Windows.System.VirtualKey.A);
                userXamlType.AddEnumValue("B", global::Windows.System.VirtualKey.B);
                userXamlType.AddEnumValue("C", global::Windows.System.VirtualKey.C);
                userXamlType.AddEnumValue("D", global::Windows.System.VirtualKey.D);
                userXamlType.AddEnumValue("E", global::Windows.System.VirtualKey.E);
                userXamlType.AddEnumValue("F", global::Windows.System.VirtualKey.F);
                userXamlType.AddEnumValue("G", global::Windows.System.VirtualKey.G);
                userXamlType.AddEnumValue("H", global::Windows.System.VirtualKey.H);
                userXamlType.AddEnumValue("I", global::Windows.System.VirtualKey.I);
                userXamlType.AddEnumValue("J", global::Windows.System.VirtualKey.J);
                userXamlType.AddEnumValue("K", global::Windows.System.VirtualKey.K);
                userXamlType.AddEnumValue("L", global::Windows.System.VirtualKey.L);
                userXamlType.AddEnumValue("M", global::Windows.System.VirtualKey.M);
                userXamlType.AddEnumValue("N", global::Windows.System.VirtualKey.N);
                userXamlType.AddEnumValue("O", global::Windows.System.VirtualKey.O);
                userXamlType.AddEnumValue("P", global::Windows.System.VirtualKey.P);
                userXamlType.AddEnumValue("Q", global::Windows.System.VirtualKey.Q);
                userXamlType.AddEnumValue("R", global::Windows.System.VirtualKey.R);
                userXamlType.AddEnumValue("S", global::Windows.System.VirtualKey.S);
                userXamlType.AddEnumValue("T", global::Windows.System.VirtualKey.T);
                userXamlType.AddEnumValue("U", global::Windows.System.VirtualKey.U);
                userXamlType.AddEnumValue("V", global::Windows.System.VirtualKey.V);
                userXamlType.AddEnumValue("W", global::Windows.System.VirtualKey.W);
                userXamlType.AddEnumValue("X", global::Windows.System.VirtualKey.X);
                userXamlType.AddEnumValue("Y", global::Windows.System.VirtualKey.Y);
                userXamlType.AddEnumValue("Z", global::Windows.System.VirtualKey.Z);
                userXamlType.AddEnumValue("LeftWindows", global::Windows.System.VirtualKey.LeftWindows);
                userXamlType.AddEnumValue("RightWindows", global::Windows.System.VirtualKey.RightWindows);
                userXamlType.AddEnumValue("Application", global::Windows.System.VirtualKey.Application);
                userXamlType.AddEnumValue("Sleep", global::Windows.System.VirtualKey.Sleep);
                userXamlType.AddEnumValue("NumberPad0", global::Windows.System.VirtualKey.NumberPad0);
                userXamlType.AddEnumValue("NumberPad1", global::Windows.System.VirtualKey.NumberPad1);
                userXamlType.AddEnumValue("NumberPad2", global::Windows.System.VirtualKey.NumberPad2);
                userXamlType.AddEnumValue("NumberPad3", global::Windows.System.VirtualKey.NumberPad3);
                userXamlType.AddEnumValue("NumberPad4", global::Windows.System.VirtualKey.NumberPad4);
                userXamlType.AddEnumValue("NumberPad5", global::Windows.System.VirtualKey.NumberPad5);
                userXamlType.AddEnumValue("NumberPad6", global::Windows.System.VirtualKey.NumberPad6);
                userXamlType.AddEnumValue("NumberPad7", global::Windows.System.VirtualKey.NumberPad7);
                userXamlType.AddEnumValue("NumberPad8", global::Windows.System.VirtualKey.NumberPad8);
                userXamlType.AddEnumValue("NumberPad9", global::Windows.System.VirtualKey.NumberPad9);
                userXamlType.AddEnumValue("Multiply", global::Windows.System.VirtualKey.Multiply);
                userXamlType.AddEnumValue("Add", global::Windows.System.VirtualKey.Add);
                userXamlType.AddEnumValue("Separator", global::Windows.System.VirtualKey.Separator);
                userXamlType.AddEnumValue("Subtract", global::Windows.System.VirtualKey.Subtract);
                userXamlType.AddEnumValue("Decimal", global::Windows.System.VirtualKey.Decimal);
                userXamlType.AddEnumValue("Divide", global::Windows.System.VirtualKey.Divide);
                userXamlType.AddEnumValue("F1", global::Windows.System.VirtualKey.F1);
                userXamlType.AddEnumValue("F2", global::Windows.System.VirtualKey.F2);
                userXamlType.AddEnumValue("F3", global::Windows.System.VirtualKey.F3);
                userXamlType.AddEnumValue("F4", global::Windows.System.VirtualKey.F4);
                userXamlType.AddEnumValue("F5", global::Windows.System.VirtualKey.F5);
                userXamlType.AddEnumValue("F6", global::Windows.System.VirtualKey.F6);
                userXamlType.AddEnumValue("F7", global::Windows.System.VirtualKey.F7);
                userXamlType.AddEnumValue("F8", global::Windows.System.VirtualKey.F8);
                userXamlType.AddEnumValue("F9", global::Windows.System.VirtualKey.F9);
                userXamlType.AddEnumValue("F10", global::Windows.System.VirtualKey.F10);
                userXamlType.AddEnumValue("F11", global::Windows.System.VirtualKey.F11);
                userXamlType.AddEnumValue("F12", global::Windows.System.VirtualKey.F12);
                userXamlType.AddEnumValue("F13", global::Windows.System.VirtualKey.F13);
                userXamlType.AddEnumValue("F14", global::Windows.System.VirtualKey.F14);
                userXamlType.AddEnumValue("F15", global::Windows.System.VirtualKey.F15);
                userXamlType.AddEnumValue("F16", global::Windows.System.VirtualKey.F16);
                userXamlType.AddEnumValue("F17", global::Windows.System.VirtualKey.F17);
                userXamlType.AddEnumValue("F18", global::Windows.System.VirtualKey.F18);
                userXamlType.AddEnumValue("F19", global::Windows.System.VirtualKey.F19);
                userXamlType.AddEnumValue("F20", global::Windows.System.VirtualKey.F20);
                userXamlType.AddEnumValue("F21", global::Windows.System.VirtualKey.F21);
                userXamlType.AddEnumValue("F22", global::Windows.System.VirtualKey.F22);
                userXamlType.AddEnumValue("F23", global::Windows.System.VirtualKey.F23);
                userXamlType.AddEnumValue("F24", global::Windows.System.VirtualKey.F24);
                userXamlType.AddEnumValue("NavigationView", global::Windows.System.VirtualKey.NavigationView);
                userXamlType.AddEnumValue("NavigationMenu", global::Windows.System.VirtualKey.NavigationMenu);
                userXamlType.AddEnumValue("NavigationUp", global::Windows.System.VirtualKey.NavigationUp);
                userXamlType.AddEnumValue("NavigationDown", global::Windows.System.VirtualKey.NavigationDown);
                userXamlType.AddEnumValue("NavigationLeft", global::Windows.System.VirtualKey.NavigationLeft);
                userXamlType.AddEnumValue("NavigationRight", global::Windows.System.VirtualKey.NavigationRight);
                userXamlType.AddEnumValue("NavigationAccept", global::Windows.System.VirtualKey.NavigationAccept);
                userXamlType.AddEnumValue("NavigationCancel", global::Windows.System.VirtualKey.NavigationCancel);
                userXamlType.AddEnumValue("NumberKeyLock", global::Windows.System.VirtualKey.NumberKeyLock);
                userXamlType.AddEnumValue("Scroll", global::Windows.System.VirtualKey.Scroll);
                userXamlType.AddEnumValue("LeftShift", global::Windows.System.VirtualKey.LeftShift);
                userXamlType.AddEnumValue("RightShift", global::Windows.System.VirtualKey.RightShift);
                userXamlType.AddEnumValue("LeftControl", global::Windows.System.VirtualKey.LeftControl);
                userXamlType.AddEnumValue("RightControl", global::Windows.System.VirtualKey.RightControl);
                userXamlType.AddEnumValue("LeftMenu", global::Windows.System.VirtualKey.LeftMenu);
                userXamlType.AddEnumValue("RightMenu", global::Windows.System.VirtualKey.RightMenu);
                userXamlType.AddEnumValue("GoBack", global::Windows.System.VirtualKey.GoBack);
                userXamlType.AddEnumValue("GoForward", global::Windows.System.VirtualKey.GoForward);
                userXamlType.AddEnumValue("Refresh", global::Windows.System.VirtualKey.Refresh);
                userXamlType.AddEnumValue("Stop", global::Windows.System.VirtualKey.Stop);
                userXamlType.AddEnumValue("Search", global::Windows.System.VirtualKey.Search);
                userXamlType.AddEnumValue("Favorites", global::Windows.System.VirtualKey.Favorites);
                userXamlType.AddEnumValue("GoHome", global::Windows.System.VirtualKey.GoHome);
                userXamlType.AddEnumValue("GamepadA", global::Windows.System.VirtualKey.GamepadA);
                userXamlType.AddEnumValue("GamepadB", global::Windows.System.VirtualKey.GamepadB);
                userXamlType.AddEnumValue("GamepadX", global::Windows.System.VirtualKey.GamepadX);
                userXamlType.AddEnumValue("GamepadY", global::Windows.System.VirtualKey.GamepadY);
                userXamlType.AddEnumValue("GamepadRightShoulder", global::Windows.System.VirtualKey.GamepadRightShoulder);
                userXamlType.AddEnumValue("GamepadLeftShoulder", global::Windows.System.VirtualKey.GamepadLeftShoulder);
                userXamlType.AddEnumValue("GamepadLeftTrigger", global::Windows.System.VirtualKey.GamepadLeftTrigger);
                userXamlType.AddEnumValue("GamepadRightTrigger", global::Windows.System.VirtualKey.GamepadRightTrigger);
                userXamlType.AddEnumValue("GamepadDPadUp", global::Windows.System.VirtualKey.GamepadDPadUp);
                userXamlType.AddEnumValue("GamepadDPadDown", global::Windows.System.VirtualKey.GamepadDPadDown);
                userXamlType.AddEnumValue("GamepadDPadLeft", global::Windows.System.VirtualKey.GamepadDPadLeft);
                userXamlType.AddEnumValue("GamepadDPadRight", global::Windows.System.VirtualKey.GamepadDPadRight);
                userXamlType.AddEnumValue("GamepadMenu", global::Windows.System.VirtualKey.GamepadMenu);
                userXamlType.AddEnumValue("GamepadView", global::Windows.System.VirtualKey.GamepadView);
                userXamlType.AddEnumValue("GamepadLeftThumbstickButton", global::Windows.System.VirtualKey.GamepadLeftThumbstickButton);
                userXamlType.AddEnumValue("GamepadRightThumbstickButton", global::Windows.System.VirtualKey.GamepadRightThumbstickButton);
                userXamlType.AddEnumValue("GamepadLeftThumbstickUp", global::Windows.System.VirtualKey.GamepadLeftThumbstickUp);
                userXamlType.AddEnumValue("GamepadLeftThumbstickDown", global::Windows.System.VirtualKey.GamepadLeftThumbstickDown);
                userXamlType.AddEnumValue("GamepadLeftThumbstickRight", global::Windows.System.VirtualKey.GamepadLeftThumbstickRight);
                userXamlType.AddEnumValue("GamepadLeftThumbstickLeft", global::Windows.System.VirtualKey.GamepadLeftThumbstickLeft);
                userXamlType.AddEnumValue("GamepadRightThumbstickUp", global::Windows.System.VirtualKey.GamepadRightThumbstickUp);
                userXamlType.AddEnumValue("GamepadRightThumbstickDown", global::Windows.System.VirtualKey.GamepadRightThumbstickDown);
                userXamlType.AddEnumValue("GamepadRightThumbstickRight", global::Windows.System.VirtualKey.GamepadRightThumbstickRight);
                userXamlType.AddEnumValue("GamepadRightThumbstickLeft", global::Windows.System.VirtualKey.GamepadRightThumbstickLeft);
                xamlType = userXamlType;
                }
                break;
            case 192:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_192_CallMethodAction;
                userXamlType.StaticInitializer = StaticInitializer_192_CallMethodAction;
                userXamlType.AddMemberName("MethodName");
                userXamlType.AddMemberName("TargetObject");
                xamlType = userXamlType;
                }
                break;
            case 193:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_193_ConnectionStateToBoolConverter;
                userXamlType.StaticInitializer = StaticInitializer_193_ConnectionStateToBoolConverter;
                userXamlType.AddMemberName("FalseValue");
                userXamlType.AddMemberName("TrueValue");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 194:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_194_ConnectionState;
                userXamlType.AddEnumValue("Disconnected", Quabelix.PulseSharp.Api.Domain.Enums.ConnectionState.Disconnected);
                userXamlType.AddEnumValue("Connecting", Quabelix.PulseSharp.Api.Domain.Enums.ConnectionState.Connecting);
                userXamlType.AddEnumValue("Reconnecting", Quabelix.PulseSharp.Api.Domain.Enums.ConnectionState.Reconnecting);
                userXamlType.AddEnumValue("Connected", Quabelix.PulseSharp.Api.Domain.Enums.ConnectionState.Connected);
                userXamlType.AddEnumValue("Disconnecting", Quabelix.PulseSharp.Api.Domain.Enums.ConnectionState.Disconnecting);
                xamlType = userXamlType;
                }
                break;
            case 195:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_195_StatisticsView;
                userXamlType.StaticInitializer = StaticInitializer_195_StatisticsView;
                userXamlType.AddMemberName("ToggleCommand");
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 196:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_196_StatisticsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 197:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                userXamlType.StaticInitializer = StaticInitializer_197_BaseViewModel;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 198:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_198_DialPadView;
                userXamlType.StaticInitializer = StaticInitializer_198_DialPadView;
                userXamlType.AddMemberName("SendCommand");
                userXamlType.AddMemberName("ToggleCommand");
                userXamlType.AddMemberName("ViewModel");
                userXamlType.AddMemberName("KeyCharUpCommand");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 199:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_199_DialPadViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 200:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_200_IRelayCommand;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 201:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_201_CapturePickerView;
                userXamlType.StaticInitializer = StaticInitializer_201_CapturePickerView;
                userXamlType.AddMemberName("StartCommand");
                userXamlType.AddMemberName("ToggleCommand");
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 202:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_202_CapturePickerViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 203:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_203_SelfView;
                userXamlType.StaticInitializer = StaticInitializer_203_SelfView;
                userXamlType.AddMemberName("CameraState");
                userXamlType.AddMemberName("Expanded");
                userXamlType.AddMemberName("MicrophoneState");
                userXamlType.AddMemberName("PrimaryActive");
                userXamlType.AddMemberName("PrimaryMinimizedActive");
                userXamlType.AddMemberName("ResizeVideoCommand");
                userXamlType.AddMemberName("ToggleCommand");
                userXamlType.AddMemberName("VideoHandle");
                userXamlType.AddMemberName("ViewModel");
                userXamlType.AddMemberName("ActionsOverlay");
                userXamlType.AddMemberName("IndicationsOverlay");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 204:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_204_SelfViewViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 205:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_205_ParticipantView;
                userXamlType.StaticInitializer = StaticInitializer_205_ParticipantView;
                userXamlType.AddMemberName("AdmitAllCommand");
                userXamlType.AddMemberName("AdmitOneCommand");
                userXamlType.AddMemberName("AllowDisallowToUnmuteAllCommand");
                userXamlType.AddMemberName("DisconnectAllCommand");
                userXamlType.AddMemberName("DisconnectOneCommand");
                userXamlType.AddMemberName("LowerHandAllCommand");
                userXamlType.AddMemberName("LowerHandOneCommand");
                userXamlType.AddMemberName("MakeOneGuestCommand");
                userXamlType.AddMemberName("MakeOneHostCommand");
                userXamlType.AddMemberName("MuteUnmuteAudioAllCommand");
                userXamlType.AddMemberName("MuteUnmuteAudioOneCommand");
                userXamlType.AddMemberName("MuteUnmuteVideoOneCommand");
                userXamlType.AddMemberName("OpenDialPadCommand");
                userXamlType.AddMemberName("SpotlightOneCommand");
                userXamlType.AddMemberName("ToggleExpandedCommand");
                userXamlType.AddMemberName("ViewModel");
                userXamlType.AddMemberName("ControlOptionsOpen");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 206:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_206_ParticipantViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 207:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_207_ChatView;
                userXamlType.StaticInitializer = StaticInitializer_207_ChatView;
                userXamlType.AddMemberName("OpenLinkCommand");
                userXamlType.AddMemberName("SendMessageAllCommand");
                userXamlType.AddMemberName("SendMessageOneCommand");
                userXamlType.AddMemberName("ToggleExpandedCommand");
                userXamlType.AddMemberName("ViewModel");
                userXamlType.AddMemberName("SendMessageToDirectCommand");
                userXamlType.AddMemberName("SendMessageToEveryoneCommand");
                userXamlType.AddMemberName("HandleHyperlinksCommand");
                userXamlType.AddMemberName("UnhandleHyperlinksCommand");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 208:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_208_ChatViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 209:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_209_IRelayCommand;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 210:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_210_IRelayCommand;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 211:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_211_IRelayCommand;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 212:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_212_ConferencePage;
                userXamlType.StaticInitializer = StaticInitializer_212_ConferencePage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 213:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.PulseBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_213_ConferenceViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 214:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_214_PulseBasePageViewModel;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 215:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_215_FavoriteMeetingsList;
                userXamlType.StaticInitializer = StaticInitializer_215_FavoriteMeetingsList;
                userXamlType.AddMemberName("Meetings");
                userXamlType.AddMemberName("SelectCommand");
                userXamlType.AddMemberName("ToggleStarCommand");
                userXamlType.AddMemberName("SelectedMeeting");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 216:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_216_IList;
                userXamlType.CollectionAdd = VectorAdd_216_IList;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 217:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                userXamlType.StaticInitializer = StaticInitializer_217_FavoriteMeetingModel;
                userXamlType.AddMemberName("ConferenceId");
                userXamlType.AddMemberName("Name");
                userXamlType.AddMemberName("Alias");
                userXamlType.AddMemberName("Server");
                userXamlType.AddMemberName("Description");
                userXamlType.AddMemberName("Starred");
                userXamlType.AddMemberName("NameOrDescription");
                userXamlType.AddMemberName("NameOrDescriptionOrAlias");
                userXamlType.AddMemberName("AvatarText");
                userXamlType.AddMemberName("IsVmr");
                xamlType = userXamlType;
                }
                break;
            case 218:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 219:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_219_FavoritesPage;
                userXamlType.StaticInitializer = StaticInitializer_219_FavoritesPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 220:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.PulseDataPageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_220_FavoritesViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 221:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_221_HelloPage;
                userXamlType.StaticInitializer = StaticInitializer_221_HelloPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 222:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.PulseBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_222_HelloViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 223:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_223_JoinIncomingPage;
                userXamlType.StaticInitializer = StaticInitializer_223_JoinIncomingPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 224:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.PulseBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_224_JoinIncomingViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 225:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_225_MediaOptionToMediaControlVisibilityConverter;
                userXamlType.StaticInitializer = StaticInitializer_225_MediaOptionToMediaControlVisibilityConverter;
                userXamlType.AddMemberName("Control");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 226:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_226_JoinMainPage;
                userXamlType.StaticInitializer = StaticInitializer_226_JoinMainPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 227:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.PulseDataPageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_227_JoinMainViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 228:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_228_NamePage;
                userXamlType.StaticInitializer = StaticInitializer_228_NamePage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 229:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.SettingsBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_229_NameViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 230:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_230_RecentMeetingsList;
                userXamlType.StaticInitializer = StaticInitializer_230_RecentMeetingsList;
                userXamlType.AddMemberName("Meetings");
                userXamlType.AddMemberName("SelectCommand");
                userXamlType.AddMemberName("ToggleStarCommand");
                userXamlType.AddMemberName("SelectedMeeting");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 231:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Collections.ObjectModel.ObservableCollection`1<CommunityToolkit.Mvvm.Collections.ObservableGroup`2<System.DateTime, WinClient.Core.Models.RecentMeetingModel>>"));
                userXamlType.StaticInitializer = StaticInitializer_231_ObservableGroupedCollection;
                userXamlType.CollectionAdd = VectorAdd_231_ObservableGroupedCollection;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 232:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<CommunityToolkit.Mvvm.Collections.ObservableGroup`2<System.DateTime, WinClient.Core.Models.RecentMeetingModel>>"));
                ((XamlUserType)xamlType).Activator = Activate_232_ObservableCollection;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_232_ObservableCollection;
                ((XamlUserType)xamlType).CollectionAdd = VectorAdd_232_ObservableCollection;
                }
                break;
            case 233:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).Activator = Activate_233_Collection;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_233_Collection;
                ((XamlUserType)xamlType).CollectionAdd = VectorAdd_233_Collection;
                }
                break;
            case 234:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Collections.ObjectModel.ObservableCollection`1<WinClient.Core.Models.RecentMeetingModel>"));
                userXamlType.StaticInitializer = StaticInitializer_234_ObservableGroup;
                userXamlType.CollectionAdd = VectorAdd_234_ObservableGroup;
                userXamlType.AddMemberName("Key");
                xamlType = userXamlType;
                }
                break;
            case 235:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<WinClient.Core.Models.RecentMeetingModel>"));
                ((XamlUserType)xamlType).Activator = Activate_235_ObservableCollection;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_235_ObservableCollection;
                ((XamlUserType)xamlType).CollectionAdd = VectorAdd_235_ObservableCollection;
                }
                break;
            case 236:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).Activator = Activate_236_Collection;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_236_Collection;
                ((XamlUserType)xamlType).CollectionAdd = VectorAdd_236_Collection;
                ((XamlUserType)xamlType).AddMemberName("Count");
                }
                break;
            case 237:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                userXamlType.StaticInitializer = StaticInitializer_237_RecentMeetingModel;
                userXamlType.AddMemberName("HistoricName");
                userXamlType.AddMemberName("ConferenceId");
                userXamlType.AddMemberName("Name");
                userXamlType.AddMemberName("Alias");
                userXamlType.AddMemberName("Server");
                userXamlType.AddMemberName("Description");
                userXamlType.AddMemberName("OccurredAt");
                userXamlType.AddMemberName("Starred");
                userXamlType.AddMemberName("NameOrDescriptionOrAlias");
                userXamlType.AddMemberName("Duration");
                userXamlType.AddMemberName("Attended");
                userXamlType.AddMemberName("OccurTime");
                userXamlType.AddMemberName("AvatarText");
                userXamlType.AddMemberName("IsVmr");
                xamlType = userXamlType;
                }
                break;
            case 238:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                userXamlType.StaticInitializer = StaticInitializer_238_DateTime;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 239:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                userXamlType.SetBoxedType(GetXamlTypeByName("TimeSpan"));
                userXamlType.BoxInstance = userXamlType.BoxType<System.TimeSpan >;
                userXamlType.StaticInitializer = StaticInitializer_239_Nullable;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 240:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_240_RecentPage;
                userXamlType.StaticInitializer = StaticInitializer_240_RecentPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 241:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.PulseDataPageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_241_RecentViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 242:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.WinUI.Converters.BoolToObjectConverter"));
                ((XamlUserType)xamlType).Activator = Activate_242_BoolToNavigationViewBackButtonVisibleConverter;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_242_BoolToNavigationViewBackButtonVisibleConverter;
                ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 243:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userXamlType.Activator = Activate_243_NavigationView;
                userXamlType.StaticInitializer = StaticInitializer_243_NavigationView;
                userXamlType.AddMemberName("IsBackButtonVisible");
                userXamlType.AddMemberName("IsBackEnabled");
                userXamlType.AddMemberName("IsPaneVisible");
                userXamlType.AddMemberName("IsSettingsVisible");
                userXamlType.AddMemberName("MenuItemsSource");
                userXamlType.AddMemberName("PaneDisplayMode");
                userXamlType.AddMemberName("SelectedItem");
                userXamlType.AddMemberName("MenuItemContainerStyle");
                userXamlType.AddMemberName("MenuItemTemplate");
                userXamlType.AddMemberName("PaneCustomContent");
                userXamlType.AddMemberName("PaneFooter");
                userXamlType.AddMemberName("AlwaysShowHeader");
                userXamlType.AddMemberName("AutoSuggestBox");
                userXamlType.AddMemberName("CompactModeThresholdWidth");
                userXamlType.AddMemberName("CompactPaneLength");
                userXamlType.AddMemberName("ContentOverlay");
                userXamlType.AddMemberName("DisplayMode");
                userXamlType.AddMemberName("ExpandedModeThresholdWidth");
                userXamlType.AddMemberName("FooterMenuItems");
                userXamlType.AddMemberName("FooterMenuItemsSource");
                userXamlType.AddMemberName("Header");
                userXamlType.AddMemberName("HeaderTemplate");
                userXamlType.AddMemberName("IsPaneOpen");
                userXamlType.AddMemberName("IsPaneToggleButtonVisible");
                userXamlType.AddMemberName("IsTitleBarAutoPaddingEnabled");
                userXamlType.AddMemberName("MenuItemContainerStyleSelector");
                userXamlType.AddMemberName("MenuItemTemplateSelector");
                userXamlType.AddMemberName("MenuItems");
                userXamlType.AddMemberName("OpenPaneLength");
                userXamlType.AddMemberName("OverflowLabelMode");
                userXamlType.AddMemberName("PaneHeader");
                userXamlType.AddMemberName("PaneTitle");
                userXamlType.AddMemberName("PaneToggleButtonStyle");
                userXamlType.AddMemberName("SelectionFollowsFocus");
                userXamlType.AddMemberName("SettingsItem");
                userXamlType.AddMemberName("ShoulderNavigationEnabled");
                userXamlType.AddMemberName("TemplateSettings");
                xamlType = userXamlType;
                }
                break;
            case 244:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_244_NavigationViewBackButtonVisible;
                userXamlType.AddEnumValue("Collapsed", global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Collapsed);
                userXamlType.AddEnumValue("Visible", global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Visible);
                userXamlType.AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Auto);
                xamlType = userXamlType;
                }
                break;
            case 245:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_245_NavigationViewPaneDisplayMode;
                userXamlType.AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Auto);
                userXamlType.AddEnumValue("Left", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Left);
                userXamlType.AddEnumValue("Top", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Top);
                userXamlType.AddEnumValue("LeftCompact", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.LeftCompact);
                userXamlType.AddEnumValue("LeftMinimal", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.LeftMinimal);
                xamlType = userXamlType;
                }
                break;
            case 246:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 247:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_247_NavigationViewDisplayMode;
                userXamlType.AddEnumValue("Minimal", global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Minimal);
                userXamlType.AddEnumValue("Compact", global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Compact);
                userXamlType.AddEnumValue("Expanded", global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Expanded);
                xamlType = userXamlType;
                }
                break;
            case 248:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_248_IList;
                userXamlType.CollectionAdd = VectorAdd_248_IList;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 249:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 250:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_250_NavigationViewOverflowLabelMode;
                userXamlType.AddEnumValue("MoreLabel", global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode.MoreLabel);
                userXamlType.AddEnumValue("NoLabel", global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode.NoLabel);
                xamlType = userXamlType;
                }
                break;
            case 251:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_251_NavigationViewSelectionFollowsFocus;
                userXamlType.AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus.Disabled);
                userXamlType.AddEnumValue("Enabled", global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus.Enabled);
                xamlType = userXamlType;
                }
                break;
            case 252:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_252_NavigationViewShoulderNavigationEnabled;
                userXamlType.AddEnumValue("WhenSelectionFollowsFocus", global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.WhenSelectionFollowsFocus);
                userXamlType.AddEnumValue("Always", global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.Always);
                userXamlType.AddEnumValue("Never", global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.Never);
                xamlType = userXamlType;
                }
                break;
            case 253:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.StaticInitializer = StaticInitializer_253_NavigationViewTemplateSettings;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 254:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_254_TrayIcon;
                userXamlType.StaticInitializer = StaticInitializer_254_TrayIcon;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.AddMemberName("Title");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 255:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_255_TrayIconViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 256:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationViewItemBase"));
                userXamlType.Activator = Activate_256_NavigationViewItem;
                userXamlType.StaticInitializer = StaticInitializer_256_NavigationViewItem;
                userXamlType.AddMemberName("CompactPaneLength");
                userXamlType.AddMemberName("HasUnrealizedChildren");
                userXamlType.AddMemberName("Icon");
                userXamlType.AddMemberName("InfoBadge");
                userXamlType.AddMemberName("IsChildSelected");
                userXamlType.AddMemberName("IsExpanded");
                userXamlType.AddMemberName("MenuItems");
                userXamlType.AddMemberName("MenuItemsSource");
                userXamlType.AddMemberName("SelectsOnInvoked");
                xamlType = userXamlType;
                }
                break;
            case 257:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                userXamlType.StaticInitializer = StaticInitializer_257_NavigationViewItemBase;
                userXamlType.AddMemberName("IsSelected");
                xamlType = userXamlType;
                }
                break;
            case 258:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.StaticInitializer = StaticInitializer_258_InfoBadge;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 259:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.StaticInitializer = StaticInitializer_259_NavigationExtensions;
                userXamlType.AddMemberName("NavigationItemVisibility");
                userXamlType.AddMemberName("NavigationItemIndicatorVisibility");
                userXamlType.AddMemberName("NavigationItemIsEnabled");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 260:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_260_ConferenceSearchView;
                userXamlType.StaticInitializer = StaticInitializer_260_ConferenceSearchView;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 261:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseRecipientViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_261_ConferenceSearchViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 262:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_262_AccountView;
                userXamlType.StaticInitializer = StaticInitializer_262_AccountView;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 263:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseRecipientViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_263_AccountViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 264:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                userXamlType.StaticInitializer = StaticInitializer_264_ShellPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 265:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseRecipientViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_265_ShellViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 266:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_266_SSOMainPage;
                userXamlType.StaticInitializer = StaticInitializer_266_SSOMainPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 267:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.PulseBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_267_SSOMainViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 268:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_268_SSOSettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_268_SSOSettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 269:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_269_SSOSettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 270:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_270_SuccessNotSSOPage;
                userXamlType.StaticInitializer = StaticInitializer_270_SuccessNotSSOPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 271:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_271_SuccessNotSSOViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 272:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_272_SuccessSSOPage;
                userXamlType.StaticInitializer = StaticInitializer_272_SuccessSSOPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 273:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_273_SuccessSSOViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 274:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_274_WelcomePage;
                userXamlType.StaticInitializer = StaticInitializer_274_WelcomePage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 275:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_275_WelcomeViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 276:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_276_Titlebar;
                userXamlType.StaticInitializer = StaticInitializer_276_Titlebar;
                userXamlType.AddMemberName("IsCustom");
                userXamlType.AddMemberName("ShowIcon");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 277:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                userXamlType.StaticInitializer = StaticInitializer_277_ReceivePresentationPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 278:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseRecipientViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_278_ReceivePresentationViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 279:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_279_RegistrationCredentialsForm;
                userXamlType.StaticInitializer = StaticInitializer_279_RegistrationCredentialsForm;
                userXamlType.AddMemberName("SubmitCommand");
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 280:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_280_IAsyncRelayCommand;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 281:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseValidatorViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_281_RegistrationCredentialsFormViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 282:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableValidator"));
                userXamlType.StaticInitializer = StaticInitializer_282_BaseValidatorViewModel;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 283:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.Mvvm.ComponentModel.ObservableObject"));
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_283_ObservableValidator;
                }
                break;
            case 284:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_284_RegistrationCredentialsPage;
                userXamlType.StaticInitializer = StaticInitializer_284_RegistrationCredentialsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 285:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.PulseBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_285_RegistrationCredentialsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 286:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_286_RegistrationEndpointForm;
                userXamlType.StaticInitializer = StaticInitializer_286_RegistrationEndpointForm;
                userXamlType.AddMemberName("SubmitCommand");
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 287:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseValidatorViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_287_RegistrationEndpointFormViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 288:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_288_RegistrationEndpointPage;
                userXamlType.StaticInitializer = StaticInitializer_288_RegistrationEndpointPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 289:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_289_RegistrationEndpointViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 290:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_290_RegistrationForm;
                userXamlType.StaticInitializer = StaticInitializer_290_RegistrationForm;
                userXamlType.AddMemberName("SubmitCommand");
                userXamlType.AddMemberName("ViewModel");
                userXamlType.AddMemberName("UnSubmitCommand");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 291:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseValidatorViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_291_RegistrationFormViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 292:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_292_RegistrationFailurePage;
                userXamlType.StaticInitializer = StaticInitializer_292_RegistrationFailurePage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 293:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.PulseBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_293_RegistrationFailureViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 294:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_294_RegistrationPage;
                userXamlType.StaticInitializer = StaticInitializer_294_RegistrationPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 295:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_295_RegistrationViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 296:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_296_RegistrationSuccessPage;
                userXamlType.StaticInitializer = StaticInitializer_296_RegistrationSuccessPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 297:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_297_RegistrationSuccessViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 298:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                userXamlType.StaticInitializer = StaticInitializer_298_SendPresentationControlsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 299:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseRecipientViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_299_SendPresentationControlsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 300:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                userXamlType.StaticInitializer = StaticInitializer_300_SendPresentationOverlayPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 301:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseRecipientViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_301_SendPresentationOverlayViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 302:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"));
                userXamlType.Activator = Activate_302_ItemsRepeater;
                userXamlType.StaticInitializer = StaticInitializer_302_ItemsRepeater;
                userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.ItemsRepeater.ItemTemplate");
                userXamlType.AddMemberName("ItemTemplate");
                userXamlType.AddMemberName("ItemsSource");
                userXamlType.AddMemberName("Background");
                userXamlType.AddMemberName("HorizontalCacheLength");
                userXamlType.AddMemberName("ItemTransitionProvider");
                userXamlType.AddMemberName("ItemsSourceView");
                userXamlType.AddMemberName("Layout");
                userXamlType.AddMemberName("VerticalCacheLength");
                xamlType = userXamlType;
                }
                break;
            case 303:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.StaticInitializer = StaticInitializer_303_ItemCollectionTransitionProvider;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 304:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.StaticInitializer = StaticInitializer_304_ItemsSourceView;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 305:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.StaticInitializer = StaticInitializer_305_Layout;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 306:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_306_AboutSettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_306_AboutSettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 307:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_307_AboutSettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 308:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_308_VisualTheme;
                userXamlType.AddEnumValue("Default", WinClient.Domain.Enums.VisualTheme.Default);
                userXamlType.AddEnumValue("Light", WinClient.Domain.Enums.VisualTheme.Light);
                userXamlType.AddEnumValue("Dark", WinClient.Domain.Enums.VisualTheme.Dark);
                xamlType = userXamlType;
                }
                break;
            case 309:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_309_AdvancedSettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_309_AdvancedSettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 310:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.SettingsBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_310_AdvancedSettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 311:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_311_DevToolsSettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_311_DevToolsSettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 312:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.SettingsBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_312_DevToolsSettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 313:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_313_JoiningSettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_313_JoiningSettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 314:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.SettingsBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_314_JoiningSettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 315:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_315_LanguageSettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_315_LanguageSettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 316:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.SettingsBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_316_LanguageSettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 317:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.Activator = Activate_317_VideoQualityToBoolConverter;
                userXamlType.StaticInitializer = StaticInitializer_317_VideoQualityToBoolConverter;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 318:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_318_VideoQuality;
                userXamlType.AddEnumValue("High", WinClient.Domain.Enums.VideoQuality.High);
                userXamlType.AddEnumValue("Low", WinClient.Domain.Enums.VideoQuality.Low);
                userXamlType.AddEnumValue("Medium", WinClient.Domain.Enums.VideoQuality.Medium);
                userXamlType.AddEnumValue("VeryHigh", WinClient.Domain.Enums.VideoQuality.VeryHigh);
                xamlType = userXamlType;
                }
                break;
            case 319:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_319_MultimediaSettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_319_MultimediaSettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 320:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.PulseDataPageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_320_MultimediaSettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 321:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_321_PrivacyAndAnalyticsSettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_321_PrivacyAndAnalyticsSettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 322:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.SettingsBasePageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_322_PrivacyAndAnalyticsSettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 323:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Views.Pages.Base.BasePage"));
                userXamlType.Activator = Activate_323_RegistrationSettingsPage;
                userXamlType.StaticInitializer = StaticInitializer_323_RegistrationSettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 324:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.PulseDataPageViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_324_RegistrationSettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 325:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                userXamlType.StaticInitializer = StaticInitializer_325_SettingsPage;
                userXamlType.AddMemberName("ViewModel");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 326:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.ViewModels.Pages.Base.BaseRecipientViewModel"));
                userXamlType.StaticInitializer = StaticInitializer_326_SettingsViewModel;
                userXamlType.SetIsReturnTypeStub();
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 327:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_327_SharingOptionToTruthConverter;
                userXamlType.StaticInitializer = StaticInitializer_327_SharingOptionToTruthConverter;
                userXamlType.AddMemberName("TruthValue");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 328:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_328_SharingOption;
                userXamlType.AddEnumValue("None", WinClient.Domain.Enums.SharingOption.None);
                userXamlType.AddEnumValue("Display", WinClient.Domain.Enums.SharingOption.Display);
                userXamlType.AddEnumValue("Window", WinClient.Domain.Enums.SharingOption.Window);
                xamlType = userXamlType;
                }
                break;
            case 329:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Collections.Generic.List`1<Microsoft.UI.Xaml.Data.IValueConverter>"));
                userXamlType.Activator = Activate_329_MultiChainConverter;
                userXamlType.StaticInitializer = StaticInitializer_329_MultiChainConverter;
                userXamlType.CollectionAdd = VectorAdd_329_MultiChainConverter;
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 330:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).Activator = Activate_330_List;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_330_List;
                ((XamlUserType)xamlType).CollectionAdd = VectorAdd_330_List;
                ((XamlUserType)xamlType).AddMemberName("Capacity");
                ((XamlUserType)xamlType).AddMemberName("Count");
                }
                break;
            case 331:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.WinUI.Converters.BoolToObjectConverter"));
                ((XamlUserType)xamlType).Activator = Activate_331_BoolToVisibilityConverter;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_331_BoolToVisibilityConverter;
                }
                break;
            case 332:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_332_WindowInfoModel;
                userXamlType.StaticInitializer = StaticInitializer_332_WindowInfoModel;
                userXamlType.AddMemberName("WindowIcon");
                userXamlType.AddMemberName("WindowInfo");
                userXamlType.AddMemberName("WindowSurface");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 333:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Core.DTOs.DisplayDto"));
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_333_WindowDto;
                ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;
            case 334:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_334_DisplayDto;
                }
                break;
            case 335:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_335_MonitorInfoModel;
                userXamlType.StaticInitializer = StaticInitializer_335_MonitorInfoModel;
                userXamlType.AddMemberName("MonitorInfo");
                userXamlType.AddMemberName("MonitorSurface");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 336:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Core.DTOs.DisplayDto"));
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_336_MonitorDto;
                ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;
            case 337:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).Activator = Activate_337_ChatModeToBoolConverter;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_337_ChatModeToBoolConverter;
                ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 338:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).Activator = Activate_338_TextToInlinesConverter;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_338_TextToInlinesConverter;
                ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 339:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DataTemplateSelector"));
                userXamlType.Activator = Activate_339_ChatMessagesTemplateSelector;
                userXamlType.StaticInitializer = StaticInitializer_339_ChatMessagesTemplateSelector;
                userXamlType.AddMemberName("DividerMessageTemplate");
                userXamlType.AddMemberName("InformationMessageTemplate");
                userXamlType.AddMemberName("MineMessageTemplate");
                userXamlType.AddMemberName("TheirMessageTemplate");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 340:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DataTemplateSelector"));
                userXamlType.Activator = Activate_340_ChatConversationsTemplateSelector;
                userXamlType.StaticInitializer = StaticInitializer_340_ChatConversationsTemplateSelector;
                userXamlType.AddMemberName("ChatConversationNotStartedTemplate");
                userXamlType.AddMemberName("ChatConversationStartedTemplate");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 341:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.StyleSelector"));
                userXamlType.Activator = Activate_341_ChatMessagesContainerStyleSelector;
                userXamlType.StaticInitializer = StaticInitializer_341_ChatMessagesContainerStyleSelector;
                userXamlType.AddMemberName("DividerMessageStyle");
                userXamlType.AddMemberName("MineMessageStyle");
                userXamlType.AddMemberName("TheirMessageStyle");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 342:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.StyleSelector"));
                userXamlType.Activator = Activate_342_ChatConversationsContainerStyleSelector;
                userXamlType.StaticInitializer = StaticInitializer_342_ChatConversationsContainerStyleSelector;
                userXamlType.AddMemberName("ChatConversationNotStartedStyle");
                userXamlType.AddMemberName("ChatConversationStartedStyle");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 343:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_343_ChatMode;
                userXamlType.AddEnumValue("All", WinClient.Domain.Enums.ChatMode.All);
                userXamlType.AddEnumValue("Summary", WinClient.Domain.Enums.ChatMode.Summary);
                userXamlType.AddEnumValue("One", WinClient.Domain.Enums.ChatMode.One);
                xamlType = userXamlType;
                }
                break;
            case 344:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).Activator = Activate_344_ToggleStarButtonParameterConverter;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_344_ToggleStarButtonParameterConverter;
                ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 345:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).Activator = Activate_345_LocalizedStringConverter;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_345_LocalizedStringConverter;
                ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;
            case 346:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.GroupStyleSelector"));
                userXamlType.Activator = Activate_346_ConferenceSuggestBoxGroupStyleSelector;
                userXamlType.StaticInitializer = StaticInitializer_346_ConferenceSuggestBoxGroupStyleSelector;
                userXamlType.AddMemberName("EmptyMeetingsStyle");
                userXamlType.AddMemberName("SearchedMeetingsStyle");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 347:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 348:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 349:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.DataTemplateSelector"));
                userXamlType.Activator = Activate_349_ConferenceSuggestBoxItemDataTemplateSelector;
                userXamlType.StaticInitializer = StaticInitializer_349_ConferenceSuggestBoxItemDataTemplateSelector;
                userXamlType.AddMemberName("EmptyMeetingsTemplate");
                userXamlType.AddMemberName("NoSearchedMeetingsTemplate");
                userXamlType.AddMemberName("SearchedMeetingsTemplate");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 350:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_350_EmptyCollectionToViewSourceConverter;
                userXamlType.StaticInitializer = StaticInitializer_350_EmptyCollectionToViewSourceConverter;
                userXamlType.AddMemberName("EmptyViewSource");
                userXamlType.AddMemberName("NotEmptyViewSource");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 351:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Trigger`1<Microsoft.UI.Xaml.FrameworkElement>"));
                userXamlType.Activator = Activate_351_CharDownTriggerBehavior;
                userXamlType.StaticInitializer = StaticInitializer_351_CharDownTriggerBehavior;
                userXamlType.SetContentPropertyName("Microsoft.Xaml.Interactivity.Trigger.Actions");
                userXamlType.AddMemberName("Char");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 352:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.Xaml.Interactivity.Trigger`1<Microsoft.UI.Xaml.FrameworkElement>"));
                userXamlType.Activator = Activate_352_CharUpTriggerBehavior;
                userXamlType.StaticInitializer = StaticInitializer_352_CharUpTriggerBehavior;
                userXamlType.SetContentPropertyName("Microsoft.Xaml.Interactivity.Trigger.Actions");
                userXamlType.AddMemberName("Char");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 353:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_353_GoToStateAction;
                userXamlType.StaticInitializer = StaticInitializer_353_GoToStateAction;
                userXamlType.AddMemberName("StateName");
                userXamlType.AddMemberName("TargetObject");
                userXamlType.AddMemberName("UseTransitions");
                xamlType = userXamlType;
                }
                break;
            case 354:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_354_LoadingOverlay;
                userXamlType.StaticInitializer = StaticInitializer_354_LoadingOverlay;
                userXamlType.AddMemberName("Message");
                userXamlType.AddMemberName("Position");
                userXamlType.AddMemberName("IsLoading");
                userXamlType.AddMemberName("IsSpinning");
                userXamlType.AddMemberName("DismissCommand");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 355:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentDialog"));
                userXamlType.Activator = Activate_355_ModalDialog;
                userXamlType.StaticInitializer = StaticInitializer_355_ModalDialog;
                userXamlType.AddMemberName("SecondaryAction");
                userXamlType.AddMemberName("FixedWidth");
                userXamlType.AddMemberName("CancelOnEscape");
                userXamlType.AddMemberName("Dismissed");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 356:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("CommunityToolkit.WinUI.Converters.DoubleToObjectConverter"));
                ((XamlUserType)xamlType).Activator = Activate_356_DoubleToVisibilityConverter;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_356_DoubleToVisibilityConverter;
                }
                break;
            case 357:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_357_DeviceStateToTruthConverter;
                userXamlType.StaticInitializer = StaticInitializer_357_DeviceStateToTruthConverter;
                userXamlType.AddMemberName("TruthValue");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 358:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                userXamlType.Activator = Activate_358_SplashOverlay;
                userXamlType.StaticInitializer = StaticInitializer_358_SplashOverlay;
                userXamlType.AddMemberName("IsOpen");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 359:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).Activator = Activate_359_StringFormatConverter;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_359_StringFormatConverter;
                }
                break;
            case 360:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                userXamlType.Activator = Activate_360_InfoBar;
                userXamlType.StaticInitializer = StaticInitializer_360_InfoBar;
                userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.InfoBar.Content");
                userXamlType.AddMemberName("Content");
                userXamlType.AddMemberName("CloseButtonStyle");
                userXamlType.AddMemberName("ActionButton");
                userXamlType.AddMemberName("CloseButtonCommand");
                userXamlType.AddMemberName("CloseButtonCommandParameter");
                userXamlType.AddMemberName("ContentTemplate");
                userXamlType.AddMemberName("IconSource");
                userXamlType.AddMemberName("IsClosable");
                userXamlType.AddMemberName("IsIconVisible");
                userXamlType.AddMemberName("IsOpen");
                userXamlType.AddMemberName("Message");
                userXamlType.AddMemberName("Severity");
                userXamlType.AddMemberName("TemplateSettings");
                userXamlType.AddMemberName("Title");
                xamlType = userXamlType;
                }
                break;
            case 361:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 362:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_362_InfoBarSeverity;
                userXamlType.AddEnumValue("Informational", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Informational);
                userXamlType.AddEnumValue("Success", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Success);
                userXamlType.AddEnumValue("Warning", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Warning);
                userXamlType.AddEnumValue("Error", global::Microsoft.UI.Xaml.Controls.InfoBarSeverity.Error);
                xamlType = userXamlType;
                }
                break;
            case 363:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.StaticInitializer = StaticInitializer_363_InfoBarTemplateSettings;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 364:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.InfoBar"));
                userXamlType.Activator = Activate_364_ToastBar;
                userXamlType.StaticInitializer = StaticInitializer_364_ToastBar;
                userXamlType.SetContentPropertyName("Microsoft.UI.Xaml.Controls.InfoBar.Content");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 365:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Panel"));
                userXamlType.Activator = Activate_365_InfoBarPanel;
                userXamlType.StaticInitializer = StaticInitializer_365_InfoBarPanel;
                userXamlType.AddMemberName("HorizontalOrientationPadding");
                userXamlType.AddMemberName("VerticalOrientationPadding");
                userXamlType.AddMemberName("HorizontalOrientationMargin");
                userXamlType.AddMemberName("VerticalOrientationMargin");
                xamlType = userXamlType;
                }
                break;
            case 366:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"));
                userXamlType.Activator = Activate_366_TaskbarIcon;
                userXamlType.StaticInitializer = StaticInitializer_366_TaskbarIcon;
                userXamlType.AddMemberName("ContextMenuMode");
                userXamlType.AddMemberName("IconSource");
                userXamlType.AddMemberName("LeftClickCommand");
                userXamlType.AddMemberName("NoLeftClickDelay");
                userXamlType.AddMemberName("TrayIcon");
                userXamlType.AddMemberName("IsCreated");
                userXamlType.AddMemberName("IsDisposed");
                userXamlType.AddMemberName("SupportsCustomToolTips");
                userXamlType.AddMemberName("DoubleClickCommand");
                userXamlType.AddMemberName("DoubleClickCommandParameter");
                userXamlType.AddMemberName("LeftClickCommandParameter");
                userXamlType.AddMemberName("RightClickCommand");
                userXamlType.AddMemberName("RightClickCommandParameter");
                userXamlType.AddMemberName("MiddleClickCommand");
                userXamlType.AddMemberName("MiddleClickCommandParameter");
                userXamlType.AddMemberName("MenuActivation");
                userXamlType.AddMemberName("PopupActivation");
                userXamlType.AddMemberName("TrayPopup");
                userXamlType.AddMemberName("TrayPopupResolved");
                userXamlType.AddMemberName("PopupPlacement");
                userXamlType.AddMemberName("PopupOffset");
                userXamlType.AddMemberName("Id");
                userXamlType.AddMemberName("CustomName");
                userXamlType.AddMemberName("Icon");
                userXamlType.AddMemberName("ToolTipText");
                userXamlType.AddMemberName("TrayToolTip");
                userXamlType.AddMemberName("TrayToolTipResolved");
                userXamlType.AddMemberName("ParentTaskbarIcon");
                xamlType = userXamlType;
                }
                break;
            case 367:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_367_ContextMenuMode;
                userXamlType.AddEnumValue("PopupMenu", global::H.NotifyIcon.ContextMenuMode.PopupMenu);
                userXamlType.AddEnumValue("SecondWindow", global::H.NotifyIcon.ContextMenuMode.SecondWindow);
                userXamlType.AddEnumValue("ActiveWindow", global::H.NotifyIcon.ContextMenuMode.ActiveWindow);
                xamlType = userXamlType;
                }
                break;
            case 368:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.StaticInitializer = StaticInitializer_368_TrayIcon;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 369:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_369_PopupActivationMode;
                userXamlType.AddEnumValue("LeftClick", global::H.NotifyIcon.Core.PopupActivationMode.LeftClick);
                userXamlType.AddEnumValue("RightClick", global::H.NotifyIcon.Core.PopupActivationMode.RightClick);
                userXamlType.AddEnumValue("DoubleClick", global::H.NotifyIcon.Core.PopupActivationMode.DoubleClick);
                userXamlType.AddEnumValue("LeftOrRightClick", global::H.NotifyIcon.Core.PopupActivationMode.LeftOrRightClick);
                userXamlType.AddEnumValue("LeftOrDoubleClick", global::H.NotifyIcon.Core.PopupActivationMode.LeftOrDoubleClick);
                userXamlType.AddEnumValue("MiddleClick", global::H.NotifyIcon.Core.PopupActivationMode.MiddleClick);
                userXamlType.AddEnumValue("All", global::H.NotifyIcon.Core.PopupActivationMode.All);
                userXamlType.AddEnumValue("None", global::H.NotifyIcon.Core.PopupActivationMode.None);
                xamlType = userXamlType;
                }
                break;
            case 370:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 371:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 372:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.ValueType"));
                userXamlType.StaticInitializer = StaticInitializer_372_Guid;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 373:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.MarshalByRefObject"));
                userXamlType.StaticInitializer = StaticInitializer_373_Icon;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 374:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_374_MarshalByRefObject;
                }
                break;
            case 375:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 376:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinUIEx.WindowEx"));
                userXamlType.StaticInitializer = StaticInitializer_376_BaseWindow;
                userXamlType.SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                userXamlType.AddMemberName("Titlebar");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 377:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                userXamlType.Activator = Activate_377_WindowEx;
                userXamlType.StaticInitializer = StaticInitializer_377_WindowEx;
                userXamlType.SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                userXamlType.AddMemberName("WindowContent");
                userXamlType.AddMemberName("Width");
                userXamlType.AddMemberName("Height");
                userXamlType.AddMemberName("IsAlwaysOnTop");
                userXamlType.AddMemberName("IsResizable");
                userXamlType.AddMemberName("IsTitleBarVisible");
                userXamlType.AddMemberName("IsMaximizable");
                userXamlType.AddMemberName("IsMinimizable");
                userXamlType.AddMemberName("IsShownInSwitchers");
                userXamlType.AddMemberName("MinWidth");
                userXamlType.AddMemberName("MinHeight");
                userXamlType.AddMemberName("PersistenceId");
                userXamlType.AddMemberName("AppWindow");
                userXamlType.AddMemberName("TaskBarIcon");
                userXamlType.AddMemberName("Title");
                userXamlType.AddMemberName("WindowState");
                userXamlType.AddMemberName("Presenter");
                userXamlType.AddMemberName("PresenterKind");
                userXamlType.AddMemberName("MaxWidth");
                userXamlType.AddMemberName("MaxHeight");
                userXamlType.AddMemberName("Backdrop");
                xamlType = userXamlType;
                }
                break;
            case 378:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 379:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.StaticInitializer = StaticInitializer_379_AppWindow;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 380:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.StaticInitializer = StaticInitializer_380_Icon;
                userXamlType.CreateFromStringMethod = global::WinUIEx.Icon.FromFile;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 381:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_381_WindowState;
                userXamlType.AddEnumValue("Normal", global::WinUIEx.WindowState.Normal);
                userXamlType.AddEnumValue("Minimized", global::WinUIEx.WindowState.Minimized);
                userXamlType.AddEnumValue("Maximized", global::WinUIEx.WindowState.Maximized);
                xamlType = userXamlType;
                }
                break;
            case 382:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.StaticInitializer = StaticInitializer_382_AppWindowPresenter;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 383:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_383_AppWindowPresenterKind;
                userXamlType.AddEnumValue("Default", global::Microsoft.UI.Windowing.AppWindowPresenterKind.Default);
                userXamlType.AddEnumValue("CompactOverlay", global::Microsoft.UI.Windowing.AppWindowPresenterKind.CompactOverlay);
                userXamlType.AddEnumValue("FullScreen", global::Microsoft.UI.Windowing.AppWindowPresenterKind.FullScreen);
                userXamlType.AddEnumValue("Overlapped", global::Microsoft.UI.Windowing.AppWindowPresenterKind.Overlapped);
                xamlType = userXamlType;
                }
                break;
            case 384:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Object"));
                userXamlType.StaticInitializer = StaticInitializer_384_SystemBackdrop;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            case 385:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Media.SystemBackdrop"));
                userXamlType.Activator = Activate_385_MicaBackdrop;
                userXamlType.StaticInitializer = StaticInitializer_385_MicaBackdrop;
                userXamlType.AddMemberName("Kind");
                xamlType = userXamlType;
                }
                break;
            case 386:
                {
                xamlType = new XamlSystemBaseType(typeName, userType);
                }
                break;
            case 387:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("System.Enum"));
                userXamlType.StaticInitializer = StaticInitializer_387_MicaKind;
                userXamlType.AddEnumValue("Base", global::Microsoft.UI.Composition.SystemBackdrops.MicaKind.Base);
                userXamlType.AddEnumValue("BaseAlt", global::Microsoft.UI.Composition.SystemBackdrops.MicaKind.BaseAlt);
                xamlType = userXamlType;
                }
                break;
            case 388:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Windows.Base.BaseWindow"));
                userXamlType.Activator = Activate_388_ConferencePreviewWindow;
                userXamlType.StaticInitializer = StaticInitializer_388_ConferencePreviewWindow;
                userXamlType.SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 389:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Windows.Base.BaseWindow"));
                userXamlType.Activator = Activate_389_DialogWindow;
                userXamlType.StaticInitializer = StaticInitializer_389_DialogWindow;
                userXamlType.SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 390:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Windows.Base.BaseWindow"));
                userXamlType.Activator = Activate_390_EulaWindow;
                userXamlType.StaticInitializer = StaticInitializer_390_EulaWindow;
                userXamlType.SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 391:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Windows.Base.BaseWindow"));
                userXamlType.Activator = Activate_391_MainWindow;
                userXamlType.StaticInitializer = StaticInitializer_391_MainWindow;
                userXamlType.SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 392:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Windows.Base.BaseWindow"));
                userXamlType.Activator = Activate_392_ReceivePresentationWindow;
                userXamlType.StaticInitializer = StaticInitializer_392_ReceivePresentationWindow;
                userXamlType.SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 393:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Media.SystemBackdrop"));
                ((XamlUserType)xamlType).Activator = Activate_393_DesktopAcrylicBackdrop;
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_393_DesktopAcrylicBackdrop;
                }
                break;
            case 394:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Windows.Base.BaseWindow"));
                userXamlType.Activator = Activate_394_SendPresentationControlsWindow;
                userXamlType.StaticInitializer = StaticInitializer_394_SendPresentationControlsWindow;
                userXamlType.SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 395:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinUIEx.CompositionBrushBackdrop"));
                userXamlType.Activator = Activate_395_TransparentTintBackdrop;
                userXamlType.StaticInitializer = StaticInitializer_395_TransparentTintBackdrop;
                userXamlType.AddMemberName("TintColor");
                xamlType = userXamlType;
                }
                break;
            case 396:
                {
                xamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.Media.SystemBackdrop"));
                ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_396_CompositionBrushBackdrop;
                }
                break;
            case 397:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Windows.Base.BaseWindow"));
                userXamlType.Activator = Activate_397_SendPresentationOverlayWindow;
                userXamlType.StaticInitializer = StaticInitializer_397_SendPresentationOverlayWindow;
                userXamlType.SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 398:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("WinClient.Presentation.Windows.Base.BaseWindow"));
                userXamlType.Activator = Activate_398_SettingsWindow;
                userXamlType.StaticInitializer = StaticInitializer_398_SettingsWindow;
                userXamlType.SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                userXamlType.SetIsLocalType();
                xamlType = userXamlType;
                }
                break;
            case 399:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                userXamlType.Activator = Activate_399_TreeViewNode;
                userXamlType.StaticInitializer = StaticInitializer_399_TreeViewNode;
                userXamlType.AddMemberName("Children");
                userXamlType.AddMemberName("Content");
                userXamlType.AddMemberName("Depth");
                userXamlType.AddMemberName("HasChildren");
                userXamlType.AddMemberName("HasUnrealizedChildren");
                userXamlType.AddMemberName("IsExpanded");
                userXamlType.AddMemberName("Parent");
                userXamlType.SetIsBindable();
                xamlType = userXamlType;
                }
                break;
            case 400:
                {
                XamlUserType userXamlType = new XamlUserType(this, typeName, userType, null);
                userXamlType.StaticInitializer = StaticInitializer_400_IList;
                userXamlType.CollectionAdd = VectorAdd_400_IList;
                userXamlType.SetIsReturnTypeStub();
                xamlType = userXamlType;
                }
                break;
            }
            return xamlType;
        }
    }
}


#pragma warning restore 1591
