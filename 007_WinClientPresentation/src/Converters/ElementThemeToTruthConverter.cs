/*
 * Maps an ElementTheme binding value to a bool that is true only when it equals TruthValue, so
 * that one control per theme can each mark itself selected for the current theme.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace WinClient.Presentation.Converters;

/// <summary>
/// Convert a light/dark value to true when it matches the truth value.
/// </summary>
public class ElementThemeToTruthConverter : DependencyObject, IValueConverter
{
    /// <summary>
    /// TruthValue is a dependency property with a default of ElementTheme.Default, so it can be set
    /// or bound in XAML.
    /// </summary>
    public static readonly DependencyProperty TruthValueProperty = DependencyProperty.Register(nameof(TruthValue), typeof(ElementTheme), typeof(ElementThemeToTruthConverter), new PropertyMetadata(ElementTheme.Default));

    public ElementTheme TruthValue
    {
        get { return (ElementTheme)this.GetValue(TruthValueProperty); }
        set { this.SetValue(TruthValueProperty, value); }
    }

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is ElementTheme theme && theme == this.TruthValue)
        {
            return true;
        }

        return false;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
