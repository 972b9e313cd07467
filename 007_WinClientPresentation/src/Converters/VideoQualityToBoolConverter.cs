/*
 * Reports whether the bound VideoQuality is named in the comma-separated parameter, parsing each
 * non-empty name with ParseEnum. A null parameter matches nothing, and a value of another type
 * gives false.
 */
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    public class VideoQualityToBoolConverter : MicrosoftWUX.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is VideoQuality videoQuality)
            {
                var options = parameter?.ToString()?.Split(",", StringSplitOptions.RemoveEmptyEntries).Select(s => s.ParseEnum<VideoQuality>()) ?? Array.Empty<VideoQuality>();
                return options.Contains(videoQuality);
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
