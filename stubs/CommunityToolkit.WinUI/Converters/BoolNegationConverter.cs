// Stand-in for CommunityToolkit.WinUI.Converters.BoolNegationConverter (Windows Community Toolkit), which
// no registry here serves. Negates a boolean both ways.
using Microsoft.UI.Xaml.Data;

namespace CommunityToolkit.WinUI.Converters;

public partial class BoolNegationConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language) => value is not true;

    public object ConvertBack(object value, Type targetType, object parameter, string language) => value is not true;
}
