/*
 * Runs its listed converters in insertion order and feeds each result into the next, passing the
 * same targetType, parameter and language to each. An empty list returns the value unchanged.
 */
using MicrosoftWUX = Microsoft.UI.Xaml;

namespace WinClient.Presentation.Converters;

public class MultiChainConverter : List<MicrosoftWUX.Data.IValueConverter>, MicrosoftWUX.Data.IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return this.Aggregate(value, (current, converter) => converter.Convert(current, targetType, parameter, language));
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
