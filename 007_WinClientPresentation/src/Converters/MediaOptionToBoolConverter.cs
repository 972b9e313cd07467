/*
 * Reports whether the bound MediaOption is one of the options named in the comma-separated
 * parameter, turning each name into a MediaOption with ParseEnum. A value that is not a
 * MediaOption gives false.
 */
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    public class MediaOptionToBoolConverter : MicrosoftWUX.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is MediaOption mediaOption)
            {
                // Empty entries are skipped, so "Video,,Audio" is read as two names and a null
                // parameter matches nothing.
                var options = parameter?.ToString()?.Split(",", StringSplitOptions.RemoveEmptyEntries).Select(s => s.ParseEnum<MediaOption>()) ?? Array.Empty<MediaOption>();
                // With the parameter "Audio,Video", Audio gives true and Preso gives false.
                return options.Contains(mediaOption);
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
