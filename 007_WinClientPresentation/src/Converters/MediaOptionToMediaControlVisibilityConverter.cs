using WinClient.Domain.Enums;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    /// <summary>
    /// Shows a media control only for certain pairs of MediaOption and the Control set on this
    /// converter.
    /// </summary>
    public class MediaOptionToMediaControlVisibilityConverter : MicrosoftWUX.DependencyObject, MicrosoftWUX.Data.IValueConverter
    {
        public static readonly MicrosoftWUX.DependencyProperty ControlProperty = MicrosoftWUX.DependencyProperty.Register(
            nameof(Control),
            typeof(MediaControl),
            typeof(MediaOptionToMediaControlVisibilityConverter),
            new MicrosoftWUX.PropertyMetadata(MediaControl.None));

        /// <summary>
        /// Defaults to MediaControl.None, which is visible only while the option is Active.
        /// </summary>
        public MediaControl Control
        {
            get
            {
                return (MediaControl)GetValue(ControlProperty);
            }

            set
            {
                SetValue(ControlProperty, value);
            }
        }

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is MediaOption mediaOption)
            {
                // Active shows the control for None, Relay or Microsoft. Broadcasting shows it
                // only for Microsoft. Every other state collapses it.
                return mediaOption switch
                {
                    MediaOption.Active => new MediaControl[] { MediaControl.None, MediaControl.Relay, MediaControl.Microsoft }.Contains(Control) ? MicrosoftWUX.Visibility.Visible : MicrosoftWUX.Visibility.Collapsed,
                    MediaOption.Broadcasting => new MediaControl[] { MediaControl.Microsoft }.Contains(Control) ? MicrosoftWUX.Visibility.Visible : MicrosoftWUX.Visibility.Collapsed,
                    MediaOption.Idle => MicrosoftWUX.Visibility.Collapsed,
                    _ => MicrosoftWUX.Visibility.Collapsed
                };
            }

            return MicrosoftWUX.Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
