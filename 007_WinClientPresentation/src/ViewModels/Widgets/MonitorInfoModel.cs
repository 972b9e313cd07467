using Destructurama.Attributed;
using Microsoft.UI.Xaml;
using WinClient.Core.DTOs;

namespace WinClient.Presentation.ViewModels.Widgets
{
    /// <summary>
    /// A control (the capture picker places it in each monitor tile) so monitor data and its preview
    /// can be bound from XAML.
    /// </summary>
    public class MonitorInfoModel : Microsoft.UI.Xaml.Controls.UserControl
    {
        public static readonly DependencyProperty MonitorInfoProperty = DependencyProperty.Register(nameof(MonitorInfo), typeof(MonitorDto), typeof(MonitorInfoModel), new PropertyMetadata(null));
        public static readonly DependencyProperty MonitorSurfaceProperty = DependencyProperty.Register(nameof(MonitorSurface), typeof(Microsoft.UI.Xaml.UIElement), typeof(MonitorInfoModel), new PropertyMetadata(null));

        public MonitorDto MonitorInfo
        {
            get => (MonitorDto)GetValue(MonitorInfoProperty);
            set => SetValue(MonitorInfoProperty, value);
        }

        /// <summary>
        /// Kept out of structured logs because a UI element is not meaningful log data.
        /// </summary>
        [NotLogged]
        public Microsoft.UI.Xaml.UIElement MonitorSurface
        {
            get => (Microsoft.UI.Xaml.UIElement)GetValue(MonitorSurfaceProperty);
            set => SetValue(MonitorSurfaceProperty, value);
        }
    }
}
