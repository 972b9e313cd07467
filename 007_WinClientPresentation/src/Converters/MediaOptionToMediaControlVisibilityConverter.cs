/*
 * Decides whether one media control button is shown for the current MediaOption. The button kind
 * comes from the Control property set on each converter instance. Deriving from DependencyObject
 * makes Control a dependency property, so each instance in markup can name a different control.
 */
using WinClient.Domain.Enums;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    public class MediaOptionToMediaControlVisibilityConverter : MicrosoftWUX.DependencyObject, MicrosoftWUX.Data.IValueConverter
    {
        public static readonly MicrosoftWUX.DependencyProperty ControlProperty = MicrosoftWUX.DependencyProperty.Register(
            nameof(Control),
            typeof(MediaControl),
            typeof(MediaOptionToMediaControlVisibilityConverter),
            new MicrosoftWUX.PropertyMetadata(MediaControl.Camera));

        /// <summary>
        /// Defaults to MediaControl.Camera, which is visible only with the Video option.
        /// </summary>
        public MediaControl Control
        {
            get
            {
                // Control is read each time Convert runs, so a change to it applies on the next
                // conversion.
                return (MediaControl)GetValue(ControlProperty);
            }

            set
            {
                SetValue(ControlProperty, value);
            }
        }

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // For example, Audio with Control set to Camera is collapsed, and Preso with Control
            // set to Microphone is collapsed too.
            if (value is MediaOption mediaOption)
            {
                // Video shows every control. Audio shows the microphone and speaker, presentation
                // only the speaker.
                return mediaOption switch
                {
                    MediaOption.Video => MicrosoftWUX.Visibility.Visible,
                    MediaOption.Audio => new MediaControl[] { MediaControl.Microphone, MediaControl.Speaker }.Contains(Control) ? MicrosoftWUX.Visibility.Visible : MicrosoftWUX.Visibility.Collapsed,
                    MediaOption.Preso => new MediaControl[] { MediaControl.Speaker }.Contains(Control) ? MicrosoftWUX.Visibility.Visible : MicrosoftWUX.Visibility.Collapsed,
                    _ => MicrosoftWUX.Visibility.Collapsed
                };
            }

            // Null or any value that is not a MediaOption hides every control, as does any option
            // other than Video, Audio and Preso.
            return MicrosoftWUX.Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
