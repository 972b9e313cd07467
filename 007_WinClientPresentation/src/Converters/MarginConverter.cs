/*
 * Builds a Thickness from an int size and puts it on the one side named by the parameter. When the
 * parameter is null or names no side, the size goes on all four sides.
 */
using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters
{
    public class MarginConverter : MicrosoftWUX.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is int size)
            {
                // For example, 8 with "Top" gives 0,8,0,0. A double or any other non-int value
                // gives null.
                return (parameter as string) switch
                {
                    "Left" => new MicrosoftWUX.Thickness(size, 0, 0, 0),
                    "Top" => new MicrosoftWUX.Thickness(0, size, 0, 0),
                    "Right" => new MicrosoftWUX.Thickness(0, 0, size, 0),
                    "Bottom" => new MicrosoftWUX.Thickness(0, 0, 0, size),
                    _ => new MicrosoftWUX.Thickness(size)
                };
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
