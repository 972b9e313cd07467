/*
 * Text box with a Label and a HasError flag. Once the control is loaded, its style switches
 * between two application resource styles according to HasError.
 */
using Microsoft.UI.Xaml;

namespace WinClient.Presentation.Components;

public sealed partial class TextBox : Microsoft.UI.Xaml.Controls.TextBox
{
    /// <summary>
    /// Label holds any object and defaults to null.
    /// </summary>
    public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
        nameof(Label),
        typeof(object),
        typeof(TextBox), new PropertyMetadata(default));

    public static readonly DependencyProperty HasErrorProperty = DependencyProperty.Register(
        nameof(HasError),
        typeof(bool),
        typeof(TextBox), new PropertyMetadata(
            defaultValue: false,
            propertyChangedCallback: OnHasErrorChanged));

    public TextBox()
    {
        DefaultStyleKey = typeof(TextBox);

        // Loaded applies the style for the current HasError, so a value set before load still
        // takes effect.
        Loaded += TextBox_Loaded;
    }

    public object? Label
    {
        get => GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    public bool HasError
    {
        get => (bool)GetValue(HasErrorProperty);
        set => SetValue(HasErrorProperty, value);
    }

    private void TextBox_Loaded(object? sender, RoutedEventArgs e)
    {
        UpdateStyle();
    }

    private void TextBox_Unloaded(object? sender, RoutedEventArgs e)
    {
        Loaded -= TextBox_Loaded;
        Unloaded -= TextBox_Unloaded;
    }

    private static void OnHasErrorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var textBox = (TextBox)d;

        // Before load, the change is left for the Loaded handler to apply.
        if (textBox.IsLoaded)
        {
            textBox.UpdateStyle();
        }
    }

    private void UpdateStyle()
    {
        // HasError true picks ErrorTextBoxStyle and false picks NoErrorTextBoxStyle; both must
        // exist in the application resources and be Style objects.
        var style = HasError ? Application.Current.Resources["ErrorTextBoxStyle"] : Application.Current.Resources["NoErrorTextBoxStyle"];
        Style = (Style)style;
    }
}
