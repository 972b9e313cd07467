/*
 * A WinUI user control for the local participant's video tile. It exposes dependency properties so
 * a parent view can bind a native video handle, resize and toggle commands, display-state flags,
 * camera and microphone states, and two overlay elements. The constructor loads the XAML and then
 * points both overlay properties at elements declared in that markup. ViewModel reads whatever
 * DataContext the control inherits or is given.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Shapes;
using System.Windows.Input;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Widgets;
using Visibility = Microsoft.UI.Xaml.Visibility;

namespace WinClient.Presentation.Views.Widgets
{
    public sealed partial class SelfView : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// The handle is registered as long rather than IntPtr, and the VideoHandle wrapper
        /// converts in both directions, so bindings and styles store a plain 64-bit number.
        /// </summary>
        public static readonly DependencyProperty VideoHandleProperty = DependencyProperty.Register(nameof(VideoHandle), typeof(long), typeof(SelfView), new PropertyMetadata(default(long)));
        public static readonly DependencyProperty ResizeVideoCommandProperty = DependencyProperty.Register(nameof(ResizeVideoCommand), typeof(ICommand), typeof(SelfView), new PropertyMetadata(default(ICommand)));
        public static readonly DependencyProperty ToggleCommandProperty = DependencyProperty.Register(nameof(ToggleCommand), typeof(ICommand), typeof(SelfView), new PropertyMetadata(default(ICommand)));
        /// <summary>
        /// These three flags default to false, so a tile with no bindings starts collapsed and
        /// shows neither primary video.
        /// </summary>
        public static readonly DependencyProperty ExpandedProperty = DependencyProperty.Register(nameof(Expanded), typeof(bool), typeof(SelfView), new PropertyMetadata(defaultValue: false));
        public static readonly DependencyProperty PrimaryActiveProperty = DependencyProperty.Register(nameof(PrimaryActive), typeof(bool), typeof(SelfView), new PropertyMetadata(defaultValue: false));
        public static readonly DependencyProperty PrimaryMinimizedActiveProperty = DependencyProperty.Register(nameof(PrimaryMinimizedActive), typeof(bool), typeof(SelfView), new PropertyMetadata(defaultValue: false));
        /// <summary>
        /// Both device states default to the enum's zero member until a binding supplies a value.
        /// </summary>
        public static readonly DependencyProperty CameraStateProperty = DependencyProperty.Register(nameof(CameraState), typeof(DeviceState), typeof(SelfView), new PropertyMetadata(defaultValue: default(DeviceState)));
        public static readonly DependencyProperty MicrophoneStateProperty = DependencyProperty.Register(nameof(MicrophoneState), typeof(DeviceState), typeof(SelfView), new PropertyMetadata(defaultValue: default(DeviceState)));
        /// <summary>
        /// Typed as UIElement so callers can read or replace the overlay content; the defaults are
        /// null until the constructor assigns the XAML elements.
        /// </summary>
        public static readonly DependencyProperty ActionsOverlayProperty = DependencyProperty.Register(nameof(ActionsOverlay), typeof(UIElement), typeof(SelfView), new PropertyMetadata(default(UIElement)));
        public static readonly DependencyProperty IndicationsOverlayProperty = DependencyProperty.Register(nameof(IndicationsOverlay), typeof(UIElement), typeof(SelfView), new PropertyMetadata(default(UIElement)));

        #endregion

        public SelfView()
        {
            // This must run before the overlay assignments, because it is what creates the named
            // XAML elements; without it those fields would still be null.
            InitializeComponent();

            // These are local values, so they take precedence over the null defaults; a later
            // SetValue or binding on the same properties replaces them.
            ActionsOverlay = SelfViewActionsOverlay;
            IndicationsOverlay = SelfViewIndicationsOverlay;
        }

        #region Public properties

        /// <summary>
        /// This is a hard cast: it throws InvalidCastException if DataContext holds another type,
        /// and returns null when DataContext is null.
        /// </summary>
        public SelfViewViewModel ViewModel => (SelfViewViewModel)DataContext;

        public IntPtr VideoHandle
        {
            // Rebuilds the IntPtr from the stored long; for example, a stored 0 gives IntPtr.Zero,
            // which is also the value before any handle is set.
            get => new((long)GetValue(VideoHandleProperty));
            set => SetValue(VideoHandleProperty, value.ToInt64());
        }

        public ICommand ResizeVideoCommand
        {
            get => (ICommand)GetValue(ResizeVideoCommandProperty);
            set => SetValue(ResizeVideoCommandProperty, value);
        }

        public ICommand ToggleCommand
        {
            get => (ICommand)GetValue(ToggleCommandProperty);
            set => SetValue(ToggleCommandProperty, value);
        }

        // Whether the video view is in the expanded state.
        public bool Expanded
        {
            get => (bool)GetValue(ExpandedProperty);
            set => SetValue(ExpandedProperty, value);
        }

        // Whether the video view should show the primary video.
        public bool PrimaryActive
        {
            get => (bool)GetValue(PrimaryActiveProperty);
            set => SetValue(PrimaryActiveProperty, value);
        }

        // Whether the video view should show the primary-minimized video.
        public bool PrimaryMinimizedActive
        {
            get => (bool)GetValue(PrimaryMinimizedActiveProperty);
            set => SetValue(PrimaryMinimizedActiveProperty, value);
        }

        /// <summary>
        /// Unlike the flags above, this and MicrophoneState carry a device enum rather than a
        /// boolean.
        /// </summary>
        public DeviceState CameraState
        {
            get => (DeviceState)GetValue(CameraStateProperty);
            set => SetValue(CameraStateProperty, value);
        }

        public DeviceState MicrophoneState
        {
            get => (DeviceState)GetValue(MicrophoneStateProperty);
            set => SetValue(MicrophoneStateProperty, value);
        }

        /// <summary>
        /// Exposing the overlay through a property lets a parent read the element created in XAML,
        /// or swap in its own content.
        /// </summary>
        public UIElement ActionsOverlay
        {
            get => (UIElement)GetValue(ActionsOverlayProperty);
            set => SetValue(ActionsOverlayProperty, value);
        }

        public UIElement IndicationsOverlay
        {
            get => (UIElement)GetValue(IndicationsOverlayProperty);
            set => SetValue(IndicationsOverlayProperty, value);
        }

        #endregion
    }
}
