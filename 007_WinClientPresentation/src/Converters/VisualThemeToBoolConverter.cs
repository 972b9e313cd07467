/*
 * Reports whether the bound VisualTheme is among the comma-separated names in the parameter, each
 * parsed with ParseEnum after empty entries are dropped. A null parameter or a value of another
 * type gives false.
 */
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    public class VisualThemeToBoolConverter : MicrosoftWUX.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is VisualTheme theme)
            {
                var options = parameter?.ToString()?.Split(",", StringSplitOptions.RemoveEmptyEntries).Select(s => s.ParseEnum<VisualTheme>()) ?? Array.Empty<VisualTheme>();
                return options.Contains(theme);
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
