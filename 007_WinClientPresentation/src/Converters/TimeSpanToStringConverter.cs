/*
 * Formats a TimeSpan as minutes and seconds when it has no hour part, and as hours and minutes
 * otherwise. It uses the primary language override culture when running as MSIX and the invariant
 * culture elsewhere.
 */
using WinClient.Core.Helpers;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    public class TimeSpanToStringConverter : MicrosoftWUX.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is TimeSpan timeSpan)
            {
                var ci = RuntimeHelper.IsMSIX ? new System.Globalization.CultureInfo(global::Windows.Globalization.ApplicationLanguages.PrimaryLanguageOverride) : System.Globalization.CultureInfo.InvariantCulture;
                // Hours is only the hour component, so 1:05:30 gives "1 h, 5 min" and 0:03:07
                // gives "3 min, 7 sec".
                if (timeSpan.Hours <= 0)
                {
                    return timeSpan.ToString("%m' min, '%s' sec'", ci);
                }
                else
                {
                    return timeSpan.ToString("%h' h, '%m' min'", ci);
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
