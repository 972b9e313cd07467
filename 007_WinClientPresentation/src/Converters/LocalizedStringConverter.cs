/*
 * Looks up the bound string as a resource key through GetLocalized, so markup can bind a key and
 * show its translated text. Values that are not strings, including null, give null.
 */
using WinClient.Presentation.Utilities.Extensions;

using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    public class LocalizedStringConverter : MicrosoftWUX.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is string resourceKey)
            {
                return resourceKey.GetLocalized();
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
