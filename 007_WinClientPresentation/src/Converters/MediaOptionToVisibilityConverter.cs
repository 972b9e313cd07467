/*
 * Parses the parameter the same way as the bool converters for MediaOption: it splits on commas,
 * drops empty entries, and lets ParseEnum turn each name into a MediaOption.
 */
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    /// <summary>
    /// Visible when the bound MediaOption is named in the comma-separated parameter, for example
    /// "Audio,Preso". Otherwise collapsed.
    /// </summary>
    public class MediaOptionToVisibilityConverter : MicrosoftWUX.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is MediaOption mediaOption)
            {
                // A null parameter leaves an empty list, so every option is collapsed.
                var options = parameter?.ToString()?.Split(",", StringSplitOptions.RemoveEmptyEntries).Select(s => s.ParseEnum<MediaOption>()) ?? Array.Empty<MediaOption>();
                return options.Contains(mediaOption) ? MicrosoftWUX.Visibility.Visible : MicrosoftWUX.Visibility.Collapsed;
            }

            // Null or any value that is not a MediaOption is collapsed as well.
            return MicrosoftWUX.Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
