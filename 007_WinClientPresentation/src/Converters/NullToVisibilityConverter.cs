/*
 * Shows an element when the bound value is null and collapses it otherwise, unless the parameter
 * parses as true, which flips the result.
 */
using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    public class NullToVisibilityConverter : MicrosoftWUX.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            var state = value is null;

            if (parameter is not null)
            {
                // bool.TryParse ignores case, so "True" and "true" both reverse the result.
                // "false" or unparsable text keeps the plain null test.
                if (bool.TryParse(parameter?.ToString(), out bool reverse) && reverse)
                {
                    state = !state;
                }
            }

            return state ? MicrosoftWUX.Visibility.Visible : MicrosoftWUX.Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
