// Stand-in for CommunityToolkit.WinUI.Converters.BoolToObjectConverter (Windows Community Toolkit), which
// no registry here serves. Maps a boolean to one of two values; a "True" parameter inverts it.
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Markup;

namespace CommunityToolkit.WinUI.Converters;

public partial class BoolToObjectConverter : DependencyObject, IValueConverter
{
    public static readonly DependencyProperty TrueValueProperty =
        DependencyProperty.Register(nameof(TrueValue), typeof(object), typeof(BoolToObjectConverter), new PropertyMetadata(null));

    public static readonly DependencyProperty FalseValueProperty =
        DependencyProperty.Register(nameof(FalseValue), typeof(object), typeof(BoolToObjectConverter), new PropertyMetadata(null));

    public object TrueValue { get => GetValue(TrueValueProperty); set => SetValue(TrueValueProperty, value); }

    public object FalseValue { get => GetValue(FalseValueProperty); set => SetValue(FalseValueProperty, value); }

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        var flag = value is true;
        if (IsTrue(parameter))
        {
            flag = !flag;
        }

        return ConvertToType(flag ? TrueValue : FalseValue, targetType);
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        var flag = Equals(value, ConvertToType(TrueValue, value?.GetType() ?? typeof(object)));
        return IsTrue(parameter) ? !flag : flag;
    }

    internal static bool IsTrue(object parameter)
        => parameter is true || (parameter is string text && bool.TryParse(text, out var parsed) && parsed);

    /// <summary>A value written in XAML as text (e.g. "Collapsed") is converted to the target type.</summary>
    internal static object ConvertToType(object value, Type targetType)
        => value is null || targetType.IsInstanceOfType(value) || targetType == typeof(object)
            ? value!
            : XamlBindingHelper.ConvertValue(targetType, value);
}
