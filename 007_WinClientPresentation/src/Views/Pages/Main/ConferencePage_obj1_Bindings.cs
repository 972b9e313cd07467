#pragma warning disable 1591, CS0169, CS0219, CS8305, CS0612, CS0618, CS0628, CS0108
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Interop;
using CommunityToolkit.WinUI.Converters;
using CommunityToolkit.WinUI.Animations;
namespace WinClient.Presentation.Views.Pages.Main
{
    /// <summary>
    /// ConferencePage
    /// </summary>
    public sealed partial class ConferencePage : global::WinClient.Presentation.Views.Pages.Base.BasePage, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        /// <summary>
        /// ConferencePage_obj1_Bindings. 
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2506")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::WinRT.WinRTRuntimeClassName("Microsoft.UI.Xaml.Markup.IComponentConnector")]
        private partial class ConferencePage_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, IConferencePage_Bindings
        {

            /// <summary>
            /// The page whose bindings this object serves. Values are read from it and pushed into
            /// the named elements below.
            /// </summary>
            private ConferencePage dataRoot;

            /// <summary>
            /// Starts false, so the first update can be told apart from later ones.
            /// </summary>
            private global::System.Boolean initialized = false;

            /// <summary>
            /// Bit 31 of an Int32, so its value is -2147483648 (int.MinValue). It sits apart from
            /// every lower bit, so it can be OR-ed into a value without changing the other bits.
            /// </summary>
            private const global::System.Int32 NOT_PHASED = (1 << 31);
            /// <summary>
            /// Bit 30, value 1073741824. It never overlaps NOT_PHASED, so both flags can be set at
            /// once and tested separately with a bitwise AND.
            /// </summary>
            private const global::System.Int32 DATA_CHANGED = (1 << 30);

            /// <summary>
            /// Resource dictionary used to resolve resources such as the
            /// DotNetBooleanToXamlVisibilityConverter in the Visibility bindings.
            /// </summary>
            private global::Microsoft.UI.Xaml.ResourceDictionary localResources;

            /// <summary>
            /// Held weakly so that a cached lookup root does not keep a removed element tree alive.
            /// Each use must handle a failed TryGetTarget.
            /// </summary>
            private global::System.WeakReference<Microsoft.UI.Xaml.FrameworkElement> converterLookupRoot;

            // Fields for DataTriggerBehavior {Binding IsUserActivityFlyoutOpen, Mode=OneWay}
            global::Microsoft.Xaml.Interactivity.DataTriggerBehavior obj2;

            // Fields for DataTriggerBehavior {Binding IsCapturePickerFlyoutOpen, Mode=OneWay}
            global::Microsoft.Xaml.Interactivity.DataTriggerBehavior obj3;

            // Fields for DataTriggerBehavior {Binding IsShortcutsPopupOpen, Mode=OneWay}
            global::Microsoft.Xaml.Interactivity.DataTriggerBehavior obj4;

            // Fields for InvokeCommandAction Command={Binding StartVideoSelfViewCommand, Mode=OneWay}
            global::Microsoft.Xaml.Interactivity.InvokeCommandAction obj5;

            // Fields for InvokeCommandAction Command={Binding StopVideoSelfViewCommand, Mode=OneWay}
            global::Microsoft.Xaml.Interactivity.InvokeCommandAction obj6;

            // Fields for ControlStoryboardAction Storyboard="{StaticResource ShowFlyout}"
            global::Microsoft.Xaml.Interactivity.ControlStoryboardAction obj7;

            // Fields for ControlStoryboardAction Storyboard="{StaticResource SlideDown}"
            global::Microsoft.Xaml.Interactivity.ControlStoryboardAction obj8;

            // Fields for CallMethodAction MethodName="Show"
            global::Microsoft.Xaml.Interactivity.CallMethodAction obj9;

            // Fields for InvokeCommandAction Command={Binding DataContext.CallEndedViewModel.EndCallCommand, ElementName=HintTooltipCallEnded}
            global::Microsoft.Xaml.Interactivity.InvokeCommandAction obj10;

            // Fields for ConnectionBanner 
            global::WinClient.Presentation.Controls.ConnectionBanner obj15;

            // Fields for Flyout 
            global::Microsoft.UI.Xaml.Controls.Primitives.Popup obj17;

            // Fields for Flyout 
            global::Microsoft.UI.Xaml.Controls.Primitives.Popup obj18;

            // Fields for Flyout 
            global::Microsoft.UI.Xaml.Controls.Primitives.Popup obj19;

            // Fields for StatisticsView 
            global::WinClient.Presentation.Views.Widgets.StatisticsView obj20;

            // Fields for DialPadView 
            global::WinClient.Presentation.Views.Widgets.DialPadView obj21;

            // Fields for CapturePickerView 
            global::WinClient.Presentation.Views.Widgets.CapturePickerView obj22;

            // Fields for Grid Tag="{Binding UserActivityHint}"
            global::Microsoft.UI.Xaml.Controls.Grid obj24;

            // Fields for SelfView {Binding InitializeLiveStreamCommand, Mode=OneTime}
            global::WinClient.Presentation.Views.Widgets.SelfView obj25;

            // Fields for FloatingContent 
            global::WinClient.Presentation.Controls.FloatingContent obj26;

            // Fields for PulseVideoView Grid.Row="{Binding ScreenShareRowNumber, Mode=OneWay}", 
            global::WinClient.Presentation.Views.Widgets.PulseVideoView obj27;
            /// <summary>
            /// Pending values for obj27 while its view is not loaded yet. The Load flag defaults to
            /// false.
            /// </summary>
            private global::System.Boolean obj27LoadDeferredValue = default;
            /// <summary>
            /// Defaults to IntPtr.Zero until a handle value has been stored.
            /// </summary>
            private global::System.IntPtr obj27HandleDeferredValue = default;
            /// <summary>
            /// Null until a command arrives. Code that applies the pending values must accept a
            /// null command.
            /// </summary>
            private global::System.Windows.Input.ICommand obj27ResizeCommandDeferredValue = default;

            // Fields for PulseVideoView Grid.Row="{Binding PresentationRowNumber, Mode=OneWay}", 
            global::WinClient.Presentation.Views.Widgets.PulseVideoView obj28;
            /// <summary>
            /// Same pending trio as obj27. It is kept separately for obj28, which is bound to
            /// PresentationRowNumber instead of ScreenShareRowNumber.
            /// </summary>
            private global::System.Boolean obj28LoadDeferredValue = default;
            /// <summary>
            /// Defaults to IntPtr.Zero, like the obj27 handle.
            /// </summary>
            private global::System.IntPtr obj28HandleDeferredValue = default;
            /// <summary>
            /// Null until set. It is applied to obj28 only once that view exists.
            /// </summary>
            private global::System.Windows.Input.ICommand obj28ResizeCommandDeferredValue = default;

            // Fields for HintTooltip 
            global::WinClient.Presentation.Controls.HintTooltip obj34;

            // Fields for HintTooltip 
            global::WinClient.Presentation.Controls.HintTooltip obj35;

            // Fields for HintTooltip 
            global::WinClient.Presentation.Controls.HintTooltip obj36;

            // Fields for HintTooltip 
            global::WinClient.Presentation.Controls.HintTooltip obj37;

            // Fields for HintTooltip 
            global::WinClient.Presentation.Controls.HintTooltip obj38;

            // Fields for Border Tag="{Binding Coordinates}"
            global::Microsoft.UI.Xaml.Controls.Border obj39;

            // Fields for HintTooltip 
            global::WinClient.Presentation.Controls.HintTooltip obj40;

            // Fields for Border Tag="{Binding Coordinates}"
            global::Microsoft.UI.Xaml.Controls.Border obj41;

            // Fields for HintTooltip 
            global::WinClient.Presentation.Controls.HintTooltip obj42;

            // Fields for TextBlock 
            global::Microsoft.UI.Xaml.Controls.TextBlock obj43;

            // Fields for TextBlock 
            global::Microsoft.UI.Xaml.Controls.TextBlock obj44;

            // Fields for TextBlock 
            global::Microsoft.UI.Xaml.Controls.TextBlock obj45;

            // Fields for TextBlock 
            global::Microsoft.UI.Xaml.Controls.TextBlock obj46;

            // Fields for TextBlock 
            global::Microsoft.UI.Xaml.Controls.TextBlock obj47;

            // Fields for TextBlock 
            global::Microsoft.UI.Xaml.Controls.TextBlock obj48;

            // Fields for ToggleButton IsChecked="{Binding IsStatisticsVisible, Mode=TwoWay}", 
            global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj49;

            // Fields for ToggleButton IsChecked="{Binding IsStatisticsVisible, Mode=TwoWay}", 
            global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj50;

            // Fields for ToggleButton IsChecked="{Binding IsDialPadFlyoutOpen, Mode=TwoWay}", 
            global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj51;

            // Fields for ToggleButton IsChecked="{Binding IsDialPadFlyoutOpen, Mode=TwoWay}", 
            global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj52;

            // Fields for ToggleButton IsChecked="{Binding IsHelpFlyoutOpen, Mode=TwoWay}", 
            global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj53;

            // Fields for ToggleButton IsChecked="{Binding IsHelpFlyoutOpen, Mode=TwoWay}", 
            global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj54;

            // Fields for Grid 
            global::Microsoft.UI.Xaml.Controls.Grid obj55;

            // Fields for ToggleButton IsChecked="{Binding IsCapturePickerFlyoutOpen, Mode=TwoWay}", 
            global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj56;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj57;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj58;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=true
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj59;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=false
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj60;

            // Fields for Grid 
            global::Microsoft.UI.Xaml.Controls.Grid obj61;

            // Fields for ToggleButton IsChecked="{Binding IsChatFlyoutOpen, Mode=TwoWay}", 
            global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj62;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj63;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj64;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=true
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj65;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=false
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj66;

            // Fields for PathIcon 
            global::Microsoft.UI.Xaml.Controls.PathIcon obj67;

            // Fields for PathIcon 
            global::Microsoft.UI.Xaml.Controls.PathIcon obj68;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj69;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj70;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=true
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj71;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=false
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj72;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj73;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj74;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=true
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj75;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=false
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj76;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj77;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj78;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=true
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj79;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=false
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj80;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj81;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj82;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=true
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj83;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=false
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj84;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj85;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj86;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=true
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj87;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=false
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj88;

            // Fields for Ellipse 
            global::Microsoft.UI.Xaml.Shapes.Ellipse obj89;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj90;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj91;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=true
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj92;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=false
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj93;

            // Fields for ParticipantCounter 
            global::WinClient.Presentation.Controls.ParticipantCounter obj94;

            // Fields for Button Command="{Binding EndCallCommand, Mode=OneWay}"
            global::WinClient.Presentation.Components.Button obj95;

            // Fields for MicrophoneButton 
            global::WinClient.Presentation.Controls.MicrophoneButton obj96;

            // Fields for CameraButton IsCameraLoading="{Binding SelfViewModel.IsLoading, Mode=OneWay}", IsCameraOn="{Binding SelfViewModel.IsCameraOn, Mode=OneWay}", 
            global::WinClient.Presentation.Controls.CameraButton obj97;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj98;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj99;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj100;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj101;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=true
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj102;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=false
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj103;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=true
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj104;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=false
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj105;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj106;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj107;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj108;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj109;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=true
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj110;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=false
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj111;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=true
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj112;

            // Fields for ChangePropertyAction PropertyName="IsContentHoverVisible", Value=false
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj113;

            // Fields for HintTooltip 
            global::WinClient.Presentation.Controls.HintTooltip obj115;

            // Fields for TeachingTip Name="WelcomeTip"
            global::Microsoft.UI.Xaml.Controls.TeachingTip obj116;

            // Fields for TeachingTip Name="HostTransferTip"
            global::Microsoft.UI.Xaml.Controls.TeachingTip obj117;

            // Fields for TeachingTip 
            global::Microsoft.UI.Xaml.Controls.TeachingTip obj118;

            // Fields for TeachingTip 
            global::Microsoft.UI.Xaml.Controls.TeachingTip obj119;

            // Fields for TeachingTip 
            global::Microsoft.UI.Xaml.Controls.TeachingTip obj122;

            // Fields for TeachingTip 
            global::Microsoft.UI.Xaml.Controls.TeachingTip obj123;

            // Fields for TeachingTip 
            global::Microsoft.UI.Xaml.Controls.TeachingTip obj124;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj125;

            // Fields for ChangePropertyAction 
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj126;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj127;

            // Fields for ChangePropertyAction 
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj128;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj129;

            // Fields for ChangePropertyAction 
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj130;

            // Fields for InvokeCommandAction Command={Binding InitializeConferenceAudioQueueCommand, Mode=OneWay}
            global::Microsoft.Xaml.Interactivity.InvokeCommandAction obj131;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj132;

            // Fields for ChangePropertyAction 
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj133;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj134;

            // Fields for ChangePropertyAction 
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj135;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj136;

            // Fields for ChangePropertyAction 
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj137;

            // Fields for EventTriggerBehavior 
            global::Microsoft.Xaml.Interactivity.EventTriggerBehavior obj138;

            // Fields for ChangePropertyAction 
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj139;

            // Fields for InvokeCommandAction Command={Binding InitializeConferenceAudioQueueCommand, Mode=OneWay}
            global::Microsoft.Xaml.Interactivity.InvokeCommandAction obj140;

            // Fields for Grid 
            global::Microsoft.UI.Xaml.Controls.Grid obj141;

            // Fields for ChangePropertyAction 
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj144;

            // Fields for ChangePropertyAction 
            global::Microsoft.Xaml.Interactivity.ChangePropertyAction obj145;

            // Fields for ToggleButton Command="{Binding RaiseHandCommand, Mode=OneWay}"
            global::WinClient.Presentation.Components.ToggleButton obj147;

            // Fields for Grid BorderBrush="{ThemeResource ConferencePanelBorder}", 
            global::Microsoft.UI.Xaml.Controls.Grid obj148;

            // Fields for Grid Padding="8", 
            global::Microsoft.UI.Xaml.Controls.Grid obj149;

            // Fields for StackPanel 
            global::Microsoft.UI.Xaml.Controls.StackPanel obj150;

            // Fields for StackPanel 
            global::Microsoft.UI.Xaml.Controls.StackPanel obj151;

            // Fields for Grid 
            global::Microsoft.UI.Xaml.Controls.Grid obj152;

            // Fields for PulseVideoView Visibility="{Binding GridViewModel.IsScreenShareVideoShown, Mode=OneWay, Converter={StaticResource DotNetBooleanToXamlVisibilityConverter}}", 
            global::WinClient.Presentation.Views.Widgets.PulseVideoView obj153;
            /// <summary>
            /// Pending values for the screen-share view obj153, held until the view is loaded.
            /// </summary>
            private global::System.Boolean obj153LoadDeferredValue = default;
            /// <summary>
            /// Defaults to IntPtr.Zero until a handle value is stored.
            /// </summary>
            private global::System.IntPtr obj153HandleDeferredValue = default;
            /// <summary>
            /// Stays null if no command was bound before the view loaded.
            /// </summary>
            private global::System.Windows.Input.ICommand obj153ResizeCommandDeferredValue = default;

            // Fields for Grid Background="{ThemeResource GridBackgroundBrush}"
            global::Microsoft.UI.Xaml.Controls.Grid obj154;

            // Fields for Grid Tag="{Binding Coordinates}", Visibility="{Binding IsVisible, Mode=OneWay, Converter={StaticResource DotNetBooleanToXamlVisibilityConverter}}", 
            global::Microsoft.UI.Xaml.Controls.Grid obj155;

            // Fields for RowDefinition 
            global::Microsoft.UI.Xaml.Controls.RowDefinition obj156;

            // Fields for PulseVideoView Visibility="{Binding ScreenShareViewModel.IsScreenShareVideoShown, Mode=OneWay, Converter={StaticResource DotNetBooleanToXamlVisibilityConverter}}", Grid.Row="{Binding PresentationRowNumber, Mode=OneWay}"
            global::WinClient.Presentation.Views.Widgets.PulseVideoView obj157;
            /// <summary>
            /// obj157 also binds Grid.Row, so its row is held too. The default 0 is the first grid
            /// row, so without a stored value the view would take row 0.
            /// </summary>
            private global::System.Int32 obj157RowDeferredValue = default;
            /// <summary>
            /// Load flag for obj157. It defaults to false, like the other pending Load values.
            /// </summary>
            private global::System.Boolean obj157LoadDeferredValue = default;
            /// <summary>
            /// IntPtr.Zero until a handle value arrives.
            /// </summary>
            private global::System.IntPtr obj157HandleDeferredValue = default;
            /// <summary>
            /// Null until a resize command is stored.
            /// </summary>
            private global::System.Windows.Input.ICommand obj157ResizeCommandDeferredValue = default;

            // Fields for PulseVideoView Visibility="{Binding ScreenShareViewModel.IsScreenShareVideoShown, Mode=OneWay, Converter={StaticResource DotNetBooleanToXamlVisibilityConverter}}", Grid.Row="{Binding ScreenShareRowNumber, Mode=OneWay}"
            global::WinClient.Presentation.Views.Widgets.PulseVideoView obj158;
            /// <summary>
            /// Row pending for obj158, bound to ScreenShareRowNumber. obj157 uses
            /// PresentationRowNumber, so the two views only share a row if both numbers are equal.
            /// Both default to 0.
            /// </summary>
            private global::System.Int32 obj158RowDeferredValue = default;
            /// <summary>
            /// Load flag for obj158. It defaults to false.
            /// </summary>
            private global::System.Boolean obj158LoadDeferredValue = default;
            /// <summary>
            /// IntPtr.Zero until a handle value is stored.
            /// </summary>
            private global::System.IntPtr obj158HandleDeferredValue = default;
            /// <summary>
            /// Null until a resize command is stored.
            /// </summary>
            private global::System.Windows.Input.ICommand obj158ResizeCommandDeferredValue = default;

            // Fields for InvokeCommandAction Command="{Binding CloseCommand, Mode=OneWay}", CommandParameter="{Binding Handle, Mode=OneWay}"
            global::Microsoft.Xaml.Interactivity.InvokeCommandAction obj159;
            /// <summary>
            /// Pending command for the close action obj159. It is kept next to its parameter so
            /// that both can be applied together once the action can take them.
            /// </summary>
            private global::System.Windows.Input.ICommand obj159CommandDeferredValue = default;
            /// <summary>
            /// Held as Object because the bound Handle is passed through as a command parameter. It
            /// stays null until a value is stored.
            /// </summary>
            private global::System.Object obj159CommandParameterDeferredValue = default;

            // Fields for InvokeCommandAction Command="{Binding ResizeCommand, Mode=OneWay}", CommandParameter="{Binding Handle, Mode=OneWay}"
            global::Microsoft.Xaml.Interactivity.InvokeCommandAction obj160;
            /// <summary>
            /// Pending command for the resize action obj160. It has the same shape as obj159 but
            /// binds ResizeCommand.
            /// </summary>
            private global::System.Windows.Input.ICommand obj160CommandDeferredValue = default;
            /// <summary>
            /// The same Handle binding as obj159 supplies this parameter. It stays null until a
            /// value is stored.
            /// </summary>
            private global::System.Object obj160CommandParameterDeferredValue = default;

            // Fields for PulseVideoView Visibility="{Binding ActiveVideoStreamsViewModel.IsVisible, Mode=OneWay, Converter={StaticResource DotNetBooleanToXamlVisibilityConverter}}", 
            global::WinClient.Presentation.Views.Widgets.PulseVideoView obj161;
            /// <summary>
            /// Pending values for obj161. Its visibility follows
            /// ActiveVideoStreamsViewModel.IsVisible. The Load flag defaults to false.
            /// </summary>
            private global::System.Boolean obj161LoadDeferredValue = default;
            /// <summary>
            /// IntPtr.Zero until a handle value is stored.
            /// </summary>
            private global::System.IntPtr obj161HandleDeferredValue = default;
            /// <summary>
            /// Null until a resize command is stored.
            /// </summary>
            private global::System.Windows.Input.ICommand obj161ResizeCommandDeferredValue = default;

            // Fields for ParticipantView 
            global::WinClient.Presentation.Views.Widgets.ParticipantView obj162;

            // Fields for ChatView 
            global::WinClient.Presentation.Views.Widgets.ChatView obj163;

            /// <summary>
            /// Helper that tracks change notifications for this bindings object. It is created in
            /// the constructor and holds a reference back to this instance.
            /// </summary>
            private global::WinClient.Presentation.Views.Pages.Main.ConferencePage.ConferencePage_obj1_Bindings.ConferencePage_obj1_BindingsTracking bindingsTracking;

            /// <summary>
            /// Pending update actions for binding sources whose views are not loaded yet. As a
            /// Queue it runs them in the order they were added, so later values applied to the same
            /// target win.
            /// </summary>
            private global::System.Collections.Generic.Queue<global::System.Action> UnloadableBindingSourcesToUpdate = new global::System.Collections.Generic.Queue<global::System.Action>();
            /// <summary>
            /// Ids of unloaded elements that still need an update, kept first in, first out. It is
            /// created empty, so draining it before anything is queued does nothing.
            /// </summary>
            private global::System.Collections.Generic.Queue<global::System.Int32> UnloadedElementsToUpdate = new global::System.Collections.Generic.Queue<global::System.Int32>();

            /// <summary>
            /// No data root is set here. dataRoot stays null until it is assigned later, so updates
            /// must not run before that.
            /// </summary>
            public ConferencePage_obj1_Bindings()
            {
                // The tracker is given this instance, so it must be created in the constructor,
                // before any change notification can reach it.
                this.bindingsTracking = new global::WinClient.Presentation.Views.Pages.Main.ConferencePage.ConferencePage_obj1_Bindings.ConferencePage_obj1_BindingsTracking(this);
            }
        }
    }
}
#pragma warning restore 1591, CS0169, CS0219, CS8305, CS0612, CS0618, CS0628, CS0108
