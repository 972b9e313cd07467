namespace WinClient.Presentation.WinClient_Presentation_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private object get_371_NavigationViewItem_IsExpanded(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.NavigationViewItem)instance).IsExpanded;
        }
        private void set_371_NavigationViewItem_IsExpanded(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.NavigationViewItem)instance).IsExpanded =(global::System.Boolean) Value;
        }
        private object get_372_NavigationViewItem_MenuItems(object instance)
        {
            return (global::System.Collections.Generic.IList<object>)((global::Microsoft.UI.Xaml.Controls.NavigationViewItem)instance).MenuItems;
        }
        private object get_373_NavigationViewItem_MenuItemsSource(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.NavigationViewItem)instance).MenuItemsSource;
        }
        private void set_373_NavigationViewItem_MenuItemsSource(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.NavigationViewItem)instance).MenuItemsSource = Value;
        }
        private object get_374_NavigationViewItem_SelectsOnInvoked(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.NavigationViewItem)instance).SelectsOnInvoked;
        }
        private void set_374_NavigationViewItem_SelectsOnInvoked(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.NavigationViewItem)instance).SelectsOnInvoked =(global::System.Boolean) Value;
        }
        private object get_375_NavigationViewItemBase_IsSelected(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.NavigationViewItemBase)instance).IsSelected;
        }
        private void set_375_NavigationViewItemBase_IsSelected(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.NavigationViewItemBase)instance).IsSelected =(global::System.Boolean) Value;
        }
        private object get_376_NavigationExtensions_NavigationItemVisibility(object instance)
        {
            return global::WinClient.Presentation.Utilities.Bindings.NavigationExtensions.GetNavigationItemVisibility((global::Microsoft.UI.Xaml.DependencyObject) instance);
        }
        private void set_376_NavigationExtensions_NavigationItemVisibility(object instance, object Value)
        {
            global::WinClient.Presentation.Utilities.Bindings.NavigationExtensions.SetNavigationItemVisibility((global::Microsoft.UI.Xaml.DependencyObject) instance, (global::System.String) Value);
        }
        private object get_377_NavigationExtensions_NavigationItemIndicatorVisibility(object instance)
        {
            return global::WinClient.Presentation.Utilities.Bindings.NavigationExtensions.GetNavigationItemIndicatorVisibility((global::Microsoft.UI.Xaml.DependencyObject) instance);
        }
        private void set_377_NavigationExtensions_NavigationItemIndicatorVisibility(object instance, object Value)
        {
            global::WinClient.Presentation.Utilities.Bindings.NavigationExtensions.SetNavigationItemIndicatorVisibility((global::Microsoft.UI.Xaml.DependencyObject) instance, (global::System.String) Value);
        }
        private object get_378_ConferenceSearchView_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.ConferenceSearchView)instance).ViewModel;
        }
        private object get_379_AccountView_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.AccountView)instance).ViewModel;
        }
        private object get_380_ShellPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Main.ShellPage)instance).ViewModel;
        }
        private object get_381_SSOMainPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Main.SSOMainPage)instance).ViewModel;
        }
        private object get_382_SSOSettingsPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Main.SSOSettingsPage)instance).ViewModel;
        }
        private object get_383_SuccessNotSSOPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Main.SuccessNotSSOPage)instance).ViewModel;
        }
        private object get_384_SuccessSSOPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Main.SuccessSSOPage)instance).ViewModel;
        }
        private object get_385_WelcomePage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Main.WelcomePage)instance).ViewModel;
        }
        private object get_386_Titlebar_IsCustom(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.Titlebar)instance).IsCustom;
        }
        private void set_386_Titlebar_IsCustom(object instance, object Value)
        {
            ((global::WinClient.Presentation.Views.Widgets.Titlebar)instance).IsCustom =(global::System.Boolean) Value;
        }
        private object get_387_Titlebar_ShowIcon(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.Titlebar)instance).ShowIcon;
        }
        private void set_387_Titlebar_ShowIcon(object instance, object Value)
        {
            ((global::WinClient.Presentation.Views.Widgets.Titlebar)instance).ShowIcon =(global::System.Boolean) Value;
        }
        private object get_388_ReceivePresentationPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.ReceivePresentation.ReceivePresentationPage)instance).ViewModel;
        }
        private object get_389_RegistrationCredentialsForm_SubmitCommand(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.RegistrationCredentialsForm)instance).SubmitCommand;
        }
        private void set_389_RegistrationCredentialsForm_SubmitCommand(object instance, object Value)
        {
            ((global::WinClient.Presentation.Views.Widgets.RegistrationCredentialsForm)instance).SubmitCommand =(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand) Value;
        }
        private object get_390_RegistrationCredentialsForm_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.RegistrationCredentialsForm)instance).ViewModel;
        }
        private object get_391_RegistrationCredentialsPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Registration.RegistrationCredentialsPage)instance).ViewModel;
        }
        private object get_392_RegistrationEndpointForm_SubmitCommand(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.RegistrationEndpointForm)instance).SubmitCommand;
        }
        private void set_392_RegistrationEndpointForm_SubmitCommand(object instance, object Value)
        {
            ((global::WinClient.Presentation.Views.Widgets.RegistrationEndpointForm)instance).SubmitCommand =(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand) Value;
        }
        private object get_393_RegistrationEndpointForm_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.RegistrationEndpointForm)instance).ViewModel;
        }
        private object get_394_RegistrationEndpointPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Registration.RegistrationEndpointPage)instance).ViewModel;
        }
        private object get_395_RegistrationForm_SubmitCommand(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.RegistrationForm)instance).SubmitCommand;
        }
        private void set_395_RegistrationForm_SubmitCommand(object instance, object Value)
        {
            ((global::WinClient.Presentation.Views.Widgets.RegistrationForm)instance).SubmitCommand =(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand) Value;
        }
        private object get_396_RegistrationForm_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.RegistrationForm)instance).ViewModel;
        }
        private object get_397_RegistrationForm_UnSubmitCommand(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.RegistrationForm)instance).UnSubmitCommand;
        }
        private void set_397_RegistrationForm_UnSubmitCommand(object instance, object Value)
        {
            ((global::WinClient.Presentation.Views.Widgets.RegistrationForm)instance).UnSubmitCommand =(global::CommunityToolkit.Mvvm.Input.IAsyncRelayCommand) Value;
        }
        private object get_398_RegistrationFailurePage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Registration.RegistrationFailurePage)instance).ViewModel;
        }
        private object get_399_RegistrationPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Registration.RegistrationPage)instance).ViewModel;
        }
        private object get_400_RegistrationSuccessPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Registration.RegistrationSuccessPage)instance).ViewModel;
        }
        private object get_401_SendPresentationControlsPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.SendPresentation.SendPresentationControlsPage)instance).ViewModel;
        }
        private object get_402_SendPresentationOverlayPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.SendPresentation.SendPresentationOverlayPage)instance).ViewModel;
        }
        private object get_403_ItemsRepeater_ItemTemplate(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).ItemTemplate;
        }
        private void set_403_ItemsRepeater_ItemTemplate(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).ItemTemplate = Value;
        }
        private object get_404_ItemsRepeater_ItemsSource(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).ItemsSource;
        }
        private void set_404_ItemsRepeater_ItemsSource(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).ItemsSource = Value;
        }
        private object get_405_ItemsRepeater_Background(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).Background;
        }
        private void set_405_ItemsRepeater_Background(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).Background =(global::Microsoft.UI.Xaml.Media.Brush) Value;
        }
        private object get_406_ItemsRepeater_HorizontalCacheLength(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).HorizontalCacheLength;
        }
        private void set_406_ItemsRepeater_HorizontalCacheLength(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).HorizontalCacheLength =(global::System.Double) Value;
        }
        private object get_407_ItemsRepeater_ItemTransitionProvider(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).ItemTransitionProvider;
        }
        private void set_407_ItemsRepeater_ItemTransitionProvider(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).ItemTransitionProvider =(global::Microsoft.UI.Xaml.Controls.ItemCollectionTransitionProvider) Value;
        }
        private object get_408_ItemsRepeater_ItemsSourceView(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).ItemsSourceView;
        }
        private object get_409_ItemsRepeater_Layout(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).Layout;
        }
        private void set_409_ItemsRepeater_Layout(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).Layout =(global::Microsoft.UI.Xaml.Controls.Layout) Value;
        }
        private object get_410_ItemsRepeater_VerticalCacheLength(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).VerticalCacheLength;
        }
        private void set_410_ItemsRepeater_VerticalCacheLength(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.ItemsRepeater)instance).VerticalCacheLength =(global::System.Double) Value;
        }
        private object get_411_AboutSettingsPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Settings.AboutSettingsPage)instance).ViewModel;
        }
        private object get_412_AdvancedSettingsPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Settings.AdvancedSettingsPage)instance).ViewModel;
        }
        private object get_413_DevToolsSettingsPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Settings.DevToolsSettingsPage)instance).ViewModel;
        }
        private object get_414_JoiningSettingsPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Settings.JoiningSettingsPage)instance).ViewModel;
        }
        private object get_415_LanguageSettingsPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Settings.LanguageSettingsPage)instance).ViewModel;
        }
        private object get_416_MultimediaSettingsPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Settings.MultimediaSettingsPage)instance).ViewModel;
        }
        private object get_417_PrivacyAndAnalyticsSettingsPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Settings.PrivacyAndAnalyticsSettingsPage)instance).ViewModel;
        }
        private object get_418_RegistrationSettingsPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Settings.RegistrationSettingsPage)instance).ViewModel;
        }
        private object get_419_NavigationExtensions_NavigationItemIsEnabled(object instance)
        {
            return global::WinClient.Presentation.Utilities.Bindings.NavigationExtensions.GetNavigationItemIsEnabled((global::Microsoft.UI.Xaml.DependencyObject) instance);
        }
        private void set_419_NavigationExtensions_NavigationItemIsEnabled(object instance, object Value)
        {
            global::WinClient.Presentation.Utilities.Bindings.NavigationExtensions.SetNavigationItemIsEnabled((global::Microsoft.UI.Xaml.DependencyObject) instance, (global::System.String) Value);
        }
        private object get_420_SettingsPage_ViewModel(object instance)
        {
            return ((global::WinClient.Presentation.Views.Pages.Settings.SettingsPage)instance).ViewModel;
        }
        private object get_421_SharingOptionToTruthConverter_TruthValue(object instance)
        {
            return ((global::WinClient.Presentation.Converters.SharingOptionToTruthConverter)instance).TruthValue;
        }
        private void set_421_SharingOptionToTruthConverter_TruthValue(object instance, object Value)
        {
            ((global::WinClient.Presentation.Converters.SharingOptionToTruthConverter)instance).TruthValue =(global::WinClient.Domain.Enums.SharingOption) Value;
        }
        private object get_422_List_Capacity(object instance)
        {
            return ((global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Data.IValueConverter>)instance).Capacity;
        }
        private void set_422_List_Capacity(object instance, object Value)
        {
            ((global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Data.IValueConverter>)instance).Capacity =(global::System.Int32) Value;
        }
        private object get_423_List_Count(object instance)
        {
            return ((global::System.Collections.Generic.List<global::Microsoft.UI.Xaml.Data.IValueConverter>)instance).Count;
        }
        private object get_424_WindowInfoModel_WindowIcon(object instance)
        {
            return ((global::WinClient.Presentation.ViewModels.Widgets.WindowInfoModel)instance).WindowIcon;
        }
        private void set_424_WindowInfoModel_WindowIcon(object instance, object Value)
        {
            ((global::WinClient.Presentation.ViewModels.Widgets.WindowInfoModel)instance).WindowIcon =(global::Microsoft.UI.Xaml.UIElement) Value;
        }
        private object get_425_WindowInfoModel_WindowInfo(object instance)
        {
            return ((global::WinClient.Presentation.ViewModels.Widgets.WindowInfoModel)instance).WindowInfo;
        }
        private void set_425_WindowInfoModel_WindowInfo(object instance, object Value)
        {
            ((global::WinClient.Presentation.ViewModels.Widgets.WindowInfoModel)instance).WindowInfo =(global::WinClient.Core.DTOs.WindowDto) Value;
        }
        private object get_426_WindowInfoModel_WindowSurface(object instance)
        {
            return ((global::WinClient.Presentation.ViewModels.Widgets.WindowInfoModel)instance).WindowSurface;
        }
        private void set_426_WindowInfoModel_WindowSurface(object instance, object Value)
        {
            ((global::WinClient.Presentation.ViewModels.Widgets.WindowInfoModel)instance).WindowSurface =(global::Microsoft.UI.Xaml.UIElement) Value;
        }
        private object get_427_MonitorInfoModel_MonitorInfo(object instance)
        {
            return ((global::WinClient.Presentation.ViewModels.Widgets.MonitorInfoModel)instance).MonitorInfo;
        }
        private void set_427_MonitorInfoModel_MonitorInfo(object instance, object Value)
        {
            ((global::WinClient.Presentation.ViewModels.Widgets.MonitorInfoModel)instance).MonitorInfo =(global::WinClient.Core.DTOs.MonitorDto) Value;
        }
        private object get_428_MonitorInfoModel_MonitorSurface(object instance)
        {
            return ((global::WinClient.Presentation.ViewModels.Widgets.MonitorInfoModel)instance).MonitorSurface;
        }
        private void set_428_MonitorInfoModel_MonitorSurface(object instance, object Value)
        {
            ((global::WinClient.Presentation.ViewModels.Widgets.MonitorInfoModel)instance).MonitorSurface =(global::Microsoft.UI.Xaml.UIElement) Value;
        }
        private object get_429_ChatMessagesTemplateSelector_DividerMessageTemplate(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesTemplateSelector)instance).DividerMessageTemplate;
        }
        private void set_429_ChatMessagesTemplateSelector_DividerMessageTemplate(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesTemplateSelector)instance).DividerMessageTemplate =(global::Microsoft.UI.Xaml.DataTemplate) Value;
        }
        private object get_430_ChatMessagesTemplateSelector_InformationMessageTemplate(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesTemplateSelector)instance).InformationMessageTemplate;
        }
        private void set_430_ChatMessagesTemplateSelector_InformationMessageTemplate(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesTemplateSelector)instance).InformationMessageTemplate =(global::Microsoft.UI.Xaml.DataTemplate) Value;
        }
        private object get_431_ChatMessagesTemplateSelector_MineMessageTemplate(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesTemplateSelector)instance).MineMessageTemplate;
        }
        private void set_431_ChatMessagesTemplateSelector_MineMessageTemplate(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesTemplateSelector)instance).MineMessageTemplate =(global::Microsoft.UI.Xaml.DataTemplate) Value;
        }
        private object get_432_ChatMessagesTemplateSelector_TheirMessageTemplate(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesTemplateSelector)instance).TheirMessageTemplate;
        }
        private void set_432_ChatMessagesTemplateSelector_TheirMessageTemplate(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesTemplateSelector)instance).TheirMessageTemplate =(global::Microsoft.UI.Xaml.DataTemplate) Value;
        }
        private object get_433_ChatConversationsTemplateSelector_ChatConversationNotStartedTemplate(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ChatConversationsTemplateSelector)instance).ChatConversationNotStartedTemplate;
        }
        private void set_433_ChatConversationsTemplateSelector_ChatConversationNotStartedTemplate(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ChatConversationsTemplateSelector)instance).ChatConversationNotStartedTemplate =(global::Microsoft.UI.Xaml.DataTemplate) Value;
        }
        private object get_434_ChatConversationsTemplateSelector_ChatConversationStartedTemplate(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ChatConversationsTemplateSelector)instance).ChatConversationStartedTemplate;
        }
        private void set_434_ChatConversationsTemplateSelector_ChatConversationStartedTemplate(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ChatConversationsTemplateSelector)instance).ChatConversationStartedTemplate =(global::Microsoft.UI.Xaml.DataTemplate) Value;
        }
        private object get_435_ChatMessagesContainerStyleSelector_DividerMessageStyle(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesContainerStyleSelector)instance).DividerMessageStyle;
        }
        private void set_435_ChatMessagesContainerStyleSelector_DividerMessageStyle(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesContainerStyleSelector)instance).DividerMessageStyle =(global::Microsoft.UI.Xaml.Style) Value;
        }
        private object get_436_ChatMessagesContainerStyleSelector_MineMessageStyle(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesContainerStyleSelector)instance).MineMessageStyle;
        }
        private void set_436_ChatMessagesContainerStyleSelector_MineMessageStyle(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesContainerStyleSelector)instance).MineMessageStyle =(global::Microsoft.UI.Xaml.Style) Value;
        }
        private object get_437_ChatMessagesContainerStyleSelector_TheirMessageStyle(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesContainerStyleSelector)instance).TheirMessageStyle;
        }
        private void set_437_ChatMessagesContainerStyleSelector_TheirMessageStyle(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ChatMessagesContainerStyleSelector)instance).TheirMessageStyle =(global::Microsoft.UI.Xaml.Style) Value;
        }
        private object get_438_ChatConversationsContainerStyleSelector_ChatConversationNotStartedStyle(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ChatConversationsContainerStyleSelector)instance).ChatConversationNotStartedStyle;
        }
        private void set_438_ChatConversationsContainerStyleSelector_ChatConversationNotStartedStyle(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ChatConversationsContainerStyleSelector)instance).ChatConversationNotStartedStyle =(global::Microsoft.UI.Xaml.Style) Value;
        }
        private object get_439_ChatConversationsContainerStyleSelector_ChatConversationStartedStyle(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ChatConversationsContainerStyleSelector)instance).ChatConversationStartedStyle;
        }
        private void set_439_ChatConversationsContainerStyleSelector_ChatConversationStartedStyle(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ChatConversationsContainerStyleSelector)instance).ChatConversationStartedStyle =(global::Microsoft.UI.Xaml.Style) Value;
        }
        private object get_440_ConferenceSuggestBoxGroupStyleSelector_EmptyMeetingsStyle(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ConferenceSuggestBoxGroupStyleSelector)instance).EmptyMeetingsStyle;
        }
        private void set_440_ConferenceSuggestBoxGroupStyleSelector_EmptyMeetingsStyle(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ConferenceSuggestBoxGroupStyleSelector)instance).EmptyMeetingsStyle =(global::Microsoft.UI.Xaml.Controls.GroupStyle) Value;
        }
        private object get_441_ConferenceSuggestBoxGroupStyleSelector_SearchedMeetingsStyle(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ConferenceSuggestBoxGroupStyleSelector)instance).SearchedMeetingsStyle;
        }
        private void set_441_ConferenceSuggestBoxGroupStyleSelector_SearchedMeetingsStyle(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ConferenceSuggestBoxGroupStyleSelector)instance).SearchedMeetingsStyle =(global::Microsoft.UI.Xaml.Controls.GroupStyle) Value;
        }
        private object get_442_ConferenceSuggestBoxItemDataTemplateSelector_EmptyMeetingsTemplate(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ConferenceSuggestBoxItemDataTemplateSelector)instance).EmptyMeetingsTemplate;
        }
        private void set_442_ConferenceSuggestBoxItemDataTemplateSelector_EmptyMeetingsTemplate(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ConferenceSuggestBoxItemDataTemplateSelector)instance).EmptyMeetingsTemplate =(global::Microsoft.UI.Xaml.DataTemplate) Value;
        }
        private object get_443_ConferenceSuggestBoxItemDataTemplateSelector_NoSearchedMeetingsTemplate(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ConferenceSuggestBoxItemDataTemplateSelector)instance).NoSearchedMeetingsTemplate;
        }
        private void set_443_ConferenceSuggestBoxItemDataTemplateSelector_NoSearchedMeetingsTemplate(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ConferenceSuggestBoxItemDataTemplateSelector)instance).NoSearchedMeetingsTemplate =(global::Microsoft.UI.Xaml.DataTemplate) Value;
        }
        private object get_444_ConferenceSuggestBoxItemDataTemplateSelector_SearchedMeetingsTemplate(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Selectors.ConferenceSuggestBoxItemDataTemplateSelector)instance).SearchedMeetingsTemplate;
        }
        private void set_444_ConferenceSuggestBoxItemDataTemplateSelector_SearchedMeetingsTemplate(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Selectors.ConferenceSuggestBoxItemDataTemplateSelector)instance).SearchedMeetingsTemplate =(global::Microsoft.UI.Xaml.DataTemplate) Value;
        }
        private object get_445_EmptyCollectionToViewSourceConverter_EmptyViewSource(object instance)
        {
            return ((global::WinClient.Presentation.Converters.EmptyCollectionToViewSourceConverter)instance).EmptyViewSource;
        }
        private void set_445_EmptyCollectionToViewSourceConverter_EmptyViewSource(object instance, object Value)
        {
            ((global::WinClient.Presentation.Converters.EmptyCollectionToViewSourceConverter)instance).EmptyViewSource = Value;
        }
        private object get_446_EmptyCollectionToViewSourceConverter_NotEmptyViewSource(object instance)
        {
            return ((global::WinClient.Presentation.Converters.EmptyCollectionToViewSourceConverter)instance).NotEmptyViewSource;
        }
        private void set_446_EmptyCollectionToViewSourceConverter_NotEmptyViewSource(object instance, object Value)
        {
            ((global::WinClient.Presentation.Converters.EmptyCollectionToViewSourceConverter)instance).NotEmptyViewSource = Value;
        }
        private object get_447_CharDownTriggerBehavior_Char(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Triggers.CharDownTriggerBehavior)instance).Char;
        }
        private void set_447_CharDownTriggerBehavior_Char(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Triggers.CharDownTriggerBehavior)instance).Char =(global::System.String) Value;
        }
        private object get_448_CharUpTriggerBehavior_Char(object instance)
        {
            return ((global::WinClient.Presentation.Utilities.Triggers.CharUpTriggerBehavior)instance).Char;
        }
        private void set_448_CharUpTriggerBehavior_Char(object instance, object Value)
        {
            ((global::WinClient.Presentation.Utilities.Triggers.CharUpTriggerBehavior)instance).Char =(global::System.String) Value;
        }
        private object get_449_GoToStateAction_StateName(object instance)
        {
            return ((global::Microsoft.Xaml.Interactivity.GoToStateAction)instance).StateName;
        }
        private void set_449_GoToStateAction_StateName(object instance, object Value)
        {
            ((global::Microsoft.Xaml.Interactivity.GoToStateAction)instance).StateName =(global::System.String) Value;
        }
        private object get_450_GoToStateAction_TargetObject(object instance)
        {
            return ((global::Microsoft.Xaml.Interactivity.GoToStateAction)instance).TargetObject;
        }
        private void set_450_GoToStateAction_TargetObject(object instance, object Value)
        {
            ((global::Microsoft.Xaml.Interactivity.GoToStateAction)instance).TargetObject =(global::Microsoft.UI.Xaml.FrameworkElement) Value;
        }
        private object get_451_GoToStateAction_UseTransitions(object instance)
        {
            return ((global::Microsoft.Xaml.Interactivity.GoToStateAction)instance).UseTransitions;
        }
        private void set_451_GoToStateAction_UseTransitions(object instance, object Value)
        {
            ((global::Microsoft.Xaml.Interactivity.GoToStateAction)instance).UseTransitions =(global::System.Boolean) Value;
        }
        private object get_452_LoadingOverlay_Message(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.LoadingOverlay)instance).Message;
        }
        private void set_452_LoadingOverlay_Message(object instance, object Value)
        {
            ((global::WinClient.Presentation.Views.Widgets.LoadingOverlay)instance).Message =(global::System.String) Value;
        }
        private object get_453_LoadingOverlay_Position(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.LoadingOverlay)instance).Position;
        }
        private void set_453_LoadingOverlay_Position(object instance, object Value)
        {
            ((global::WinClient.Presentation.Views.Widgets.LoadingOverlay)instance).Position =(global::Microsoft.UI.Xaml.Thickness) Value;
        }
        private object get_454_LoadingOverlay_IsLoading(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.LoadingOverlay)instance).IsLoading;
        }
        private void set_454_LoadingOverlay_IsLoading(object instance, object Value)
        {
            ((global::WinClient.Presentation.Views.Widgets.LoadingOverlay)instance).IsLoading =(global::System.Boolean) Value;
        }
        private object get_455_LoadingOverlay_IsSpinning(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.LoadingOverlay)instance).IsSpinning;
        }
        private void set_455_LoadingOverlay_IsSpinning(object instance, object Value)
        {
            ((global::WinClient.Presentation.Views.Widgets.LoadingOverlay)instance).IsSpinning =(global::System.Boolean) Value;
        }
        private object get_456_LoadingOverlay_DismissCommand(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.LoadingOverlay)instance).DismissCommand;
        }
        private void set_456_LoadingOverlay_DismissCommand(object instance, object Value)
        {
            ((global::WinClient.Presentation.Views.Widgets.LoadingOverlay)instance).DismissCommand =(global::System.Windows.Input.ICommand) Value;
        }
        private object get_457_ModalDialog_SecondaryAction(object instance)
        {
            return ((global::WinClient.Presentation.Views.Widgets.ModalDialog)instance).SecondaryAction;
        }
    }
}
