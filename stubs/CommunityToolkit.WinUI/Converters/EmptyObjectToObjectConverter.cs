// Stand-in for CommunityToolkit.WinUI.Converters.EmptyObjectToObjectConverter and its StringVisibilityConverter
// and CollectionVisibilityConverter (Windows Community Toolkit), which no registry here serves. An empty value
// (null, an empty string, a collection without items) maps to EmptyValue, anything else to NotEmptyValue; a
// "True" parameter inverts it.
using System.Collections;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace CommunityToolkit.WinUI.Converters;

public partial class EmptyObjectToObjectConverter : IValueConverter
{
    public object EmptyValue { get; set; }

    public object NotEmptyValue { get; set; }

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        var empty = value is null || (value is IEnumerable items && !items.GetEnumerator().MoveNext());
        if (BoolToObjectConverter.IsTrue(parameter))
        {
            empty = !empty;
        }

        return BoolToObjectConverter.ConvertToType(empty ? EmptyValue : NotEmptyValue, targetType);
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language) => throw new NotImplementedException();
}

public partial class StringVisibilityConverter : EmptyObjectToObjectConverter
{
    public StringVisibilityConverter()
    {
        EmptyValue = Visibility.Collapsed;
        NotEmptyValue = Visibility.Visible;
    }
}

public partial class CollectionVisibilityConverter : EmptyObjectToObjectConverter
{
    public CollectionVisibilityConverter()
    {
        EmptyValue = Visibility.Collapsed;
        NotEmptyValue = Visibility.Visible;
    }
}
