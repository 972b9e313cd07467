using Destructurama.Attributed;
using Microsoft.UI.Xaml;
using WinClient.Core.DTOs;

namespace WinClient.Presentation.ViewModels.Widgets
{
    /// <summary>
    /// A control (the capture picker places it in each window row) so window data, preview and icon
    /// can be bound from XAML; all three default to null until set.
    /// </summary>
    public class WindowInfoModel : Microsoft.UI.Xaml.Controls.UserControl
    {
        public static readonly DependencyProperty WindowInfoProperty = DependencyProperty.Register(nameof(WindowInfo), typeof(WindowDto), typeof(WindowInfoModel), new PropertyMetadata(null));
        public static readonly DependencyProperty WindowSurfaceProperty = DependencyProperty.Register(nameof(WindowSurface), typeof(Microsoft.UI.Xaml.UIElement), typeof(WindowInfoModel), new PropertyMetadata(null));
        public static readonly DependencyProperty WindowIconProperty = DependencyProperty.Register(nameof(WindowIcon), typeof(Microsoft.UI.Xaml.UIElement), typeof(WindowInfoModel), new PropertyMetadata(null));

        public WindowDto WindowInfo
        {
            get => (WindowDto)GetValue(WindowInfoProperty);
            set => SetValue(WindowInfoProperty, value);
        }

        /// <summary>
        /// UI elements are excluded from structured logging; only WindowInfo is logged.
        /// </summary>
        [NotLogged]
        public Microsoft.UI.Xaml.UIElement WindowSurface
        {
            get => (Microsoft.UI.Xaml.UIElement)GetValue(WindowSurfaceProperty);
            set => SetValue(WindowSurfaceProperty, value);
        }

        [NotLogged]
        public Microsoft.UI.Xaml.UIElement WindowIcon
        {
            get => (Microsoft.UI.Xaml.UIElement)GetValue(WindowIconProperty);
            set => SetValue(WindowIconProperty, value);
        }
    }
}
