// Stand-in for CommunityToolkit.WinUI.Converters.DoubleToVisibilityConverter (Windows Community Toolkit), which
// no registry here serves. A number above GreaterThan is Visible, anything else Collapsed; a "True" parameter
// inverts it.
using System.Globalization;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace CommunityToolkit.WinUI.Converters;

public partial class DoubleToVisibilityConverter : IValueConverter
{
    public double GreaterThan { get; set; } = double.NaN;

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        var above = value is IConvertible number && System.Convert.ToDouble(number, CultureInfo.InvariantCulture) > GreaterThan;
        return above != BoolToObjectConverter.IsTrue(parameter) ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language) => throw new NotImplementedException();
}
