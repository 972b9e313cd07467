/*
 * A WinUI button that shows a camera device's state. The State dependency property drives an icon
 * and foreground and background brushes built from colours in the application resources, and a
 * click runs the bound MuteUnmuteCommand. UpdateState computes the resting look and runs on load,
 * on each State change, and when the pointer leaves or is released. OnPointerEntered then lays
 * hover colours over that look. PreFlight selects other backgrounds for the Active state and, on
 * hover, for the Muted state. A disabled button always shows the VideoOffYes icon.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using System;
using System.Windows.Input;
using WinClient.Domain.Enums;
using WinClient.Presentation.Components.Enums;
using CommunityToolkit.WinUI;

namespace WinClient.Presentation.Controls
{

    public class CameraButton : Button
    {
        public CameraButton()
        {
            // Makes the control use the default style keyed by the CameraButton type rather than
            // the Button style.
            DefaultStyleKey = typeof(CameraButton);
            // Loaded fires each time the button enters the visual tree, so resources and State are
            // read again on every load.
            Loaded += (s, e) => UpdateState();
            // A click runs MuteUnmuteCommand, which the pages bind (they set no Command).
            Click += (_, _) => MuteUnmuteCommand?.Execute(null);
        }

        public DeviceState State
        {
            get => (DeviceState)GetValue(StateProperty);
            set => SetValue(StateProperty, value);
        }

        public IconType IconType
        {
            get => (IconType)GetValue(IconTypeProperty);
            // Only UpdateState sets this, from State and IsEnabled.
            private set => SetValue(IconTypeProperty, value);
        }

        public bool PreFlight
        {
            get => (bool)GetValue(PreFlightProperty);
            // PreFlightProperty has no change callback, so a new value shows only at the next
            // UpdateState or hover.
            set => SetValue(PreFlightProperty, value);
        }

        /// <summary>
        /// The Click handler executes this with a null parameter and does not call CanExecute
        /// first. When no command is bound, a click does nothing.
        /// </summary>
        public ICommand MuteUnmuteCommand
        {
            get => (ICommand)GetValue(MuteUnmuteCommandProperty);
            set => SetValue(MuteUnmuteCommandProperty, value);
        }

        /// <summary>
        /// Accessibility clients get a CameraButtonAutomationPeer for this button instead of the
        /// default Button peer.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new CameraButtonAutomationPeer(this);
        }

        /// <summary>
        /// Handles the <see cref="E:PointerEntered" /> event.
        /// </summary>
        /// <param name="e">The <see cref="PointerRoutedEventArgs" /> instance containing the event data.</param>
        protected override void OnPointerEntered(PointerRoutedEventArgs e)
        {
            base.OnPointerEntered(e);

            // Active and Muted switch to Shades00 text on hover. The other states keep whatever
            // Foreground UpdateState last set.
            Brush foregroundBrush = State is DeviceState.Active or DeviceState.Muted ? new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["Shades00"]) : Foreground;
            this.Foreground = foregroundBrush;

            // Example: Muted with PreFlight true gets Shades90, and with PreFlight false gets
            // Shades80. Revoked, Busy, Error and None get ExtendedRed90 whatever PreFlight is. A
            // value outside the listed states throws ArgumentOutOfRangeException.
            var backgroundBrush = State switch
            {
                DeviceState.Active => PreFlight ? new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["Shades100"]) : new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["Shades80"]),
                DeviceState.Muted => PreFlight ? new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["Shades90"]) : new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["Shades80"]),
                DeviceState.Revoked or DeviceState.Busy or DeviceState.Error or DeviceState.None => new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["ExtendedRed90"]),
                _ => throw new ArgumentOutOfRangeException("Device State cannot be null", nameof(State))
            };

            this.Background = backgroundBrush;
        }

        /// <summary>
        /// Handles the <see cref="E:PointerExited" /> event.
        /// </summary>
        /// <param name="e">The <see cref="PointerRoutedEventArgs" /> instance containing the event data.</param>
        protected override void OnPointerExited(PointerRoutedEventArgs e)
        {
            base.OnPointerExited(e);
            // Restores the resting brushes that OnPointerEntered replaced.
            UpdateState();
        }

        /// <summary>
        /// Handles the <see cref="E:PointerReleased" /> event.
        /// </summary>
        /// <param name="e">The <see cref="PointerRoutedEventArgs" /> instance containing the event data.</param>
        protected override void OnPointerReleased(PointerRoutedEventArgs e)
        {
            base.OnPointerReleased(e);
            // Resets to the resting brushes. The next call goes to the Button base handler, not to
            // this class's override, so the hover brushes from OnPointerEntered are not applied
            // here.
            UpdateState();
            base.OnPointerEntered(e);
        }

        private static void OnStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast holds because StateProperty is registered with CameraButton as its owner
            // type.
            var cameraButton = (CameraButton)d;

            // Runs for each State change after creation, including changes that arrive through a
            // binding.
            cameraButton.UpdateState();
        }

        private void UpdateState()
        {
            // Active maps to VideoOffNo, and every other state, including the silenced ones, maps
            // to VideoOffYes.
            IconType = IsEnabled ? State switch
            {
                DeviceState.Active => IconType.VideoOffNo,
                DeviceState.Muted => IconType.VideoOffYes,
                DeviceState.Revoked or DeviceState.Busy or DeviceState.Error or DeviceState.None => IconType.VideoOffYes,
                _ => throw new ArgumentOutOfRangeException("Device State cannot be null", nameof(State))
            } : IconType.VideoOffYes;

            // Muted is the only enabled state with Shades90 text. Every other state, and the
            // disabled case, uses Shades00.
            var foregroundBrush = IsEnabled ? State switch
            {
                DeviceState.Muted => new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["Shades90"]),
                DeviceState.Active => new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["Shades00"]),
                DeviceState.Revoked or DeviceState.Busy or DeviceState.Error or DeviceState.None => new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["Shades00"]),
                _ => throw new ArgumentOutOfRangeException("Device State cannot be null", nameof(State))
            } : new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["Shades00"]);

            this.Foreground = foregroundBrush;

            // PreFlight only changes the Active background, which becomes TransparentBlack
            // instead of Shades100.
            var backgroundBrush = IsEnabled ? State switch
            {
                DeviceState.Muted => new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["Shades00"]),
                DeviceState.Active => PreFlight ? new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["TransparentBlack"]) : new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["Shades100"]),
                DeviceState.Revoked or DeviceState.Busy or DeviceState.Error or DeviceState.None => new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["ExtendedRed70"]),
                _ => throw new ArgumentOutOfRangeException("Device State cannot be null", nameof(State))
            } : new SolidColorBrush((global::Windows.UI.Color)Application.Current.Resources["Shades90"]) { Opacity = 0.5 };

            // When disabled, State is ignored and the background is Shades90 at 0.5 opacity, so a
            // disabled Muted button looks the same as a disabled Active one. Each call allocates
            // new brushes, so no two buttons share a brush instance.
            this.Background = backgroundBrush;
        }

        /// <summary>
        /// The default is Active, and the callback only fires when the value differs, so the
        /// initial icon and colours are applied when the button is loaded.
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register(nameof(State), typeof(DeviceState),
            typeof(CameraButton), new PropertyMetadata(DeviceState.Active, OnStateChanged));

        /// <summary>
        /// The default of Home is replaced by UpdateState when the button loads.
        /// </summary>
        public static readonly DependencyProperty IconTypeProperty = DependencyProperty.Register(nameof(IconType), typeof(IconType),
            typeof(CameraButton), new PropertyMetadata(IconType.Home));

        public static readonly DependencyProperty PreFlightProperty = DependencyProperty.Register(nameof(PreFlight), typeof(bool),
            typeof(CameraButton), new PropertyMetadata(false));

        /// <summary>
        /// Null by default. Pages assign the command, usually through a binding.
        /// </summary>
        public static readonly DependencyProperty MuteUnmuteCommandProperty = DependencyProperty.Register(nameof(MuteUnmuteCommand), typeof(ICommand),
            typeof(CameraButton), new PropertyMetadata(null));

    }
}
