/*
 * Toggle button whose Size sets Padding and a derived Spacing value from application resources,
 * and whose Type picks a resource style. Size is applied in the constructor and again on each
 * change, while Type waits until the control has loaded or changes afterwards. Spacing and the two
 * icon properties are stored for the template, and Spacing can only be set inside this class.
 */
using WinClient.Presentation.Components.Enums;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Components;

public sealed partial class ToggleButton : Microsoft.UI.Xaml.Controls.Primitives.ToggleButton
{
    public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
        nameof(Size),
        typeof(ButtonSize),
        typeof(ToggleButton),
        new PropertyMetadata(defaultValue: ButtonSize.Medium, propertyChangedCallback: OnSizeChanged));

    public static readonly DependencyProperty TypeProperty = DependencyProperty.Register(
        nameof(Type),
        typeof(ButtonType),
        typeof(ToggleButton),
        new PropertyMetadata(defaultValue: ButtonType.Primary, propertyChangedCallback: OnTypeChanged));

    /// <summary>
    /// Spacing is derived from Size through UpdateSize, and its setter is private, so outside code
    /// cannot set it.
    /// </summary>
    public static readonly DependencyProperty SpacingProperty = DependencyProperty.Register(
        nameof(Spacing),
        typeof(int),
        typeof(ToggleButton),
        new PropertyMetadata(defaultValue: 0));

    public static readonly DependencyProperty LeftIconProperty = DependencyProperty.Register(
        nameof(LeftIcon),
        typeof(Icon),
        typeof(ToggleButton),
        new PropertyMetadata(defaultValue: null));

    public static readonly DependencyProperty RightIconProperty = DependencyProperty.Register(
        nameof(RightIcon),
        typeof(Icon),
        typeof(ToggleButton),
        new PropertyMetadata(defaultValue: null));

    public ToggleButton()
    {
        DefaultStyleKey = typeof(ToggleButton);

        // The Loaded handler covers a Type set before the control is in the tree. The Unloaded
        // handler detaches both handlers, so after the first unload a later load no longer
        // reapplies the style.
        Loaded += ToggleButton_Loaded;
        Unloaded += ToggleButton_Unloaded;

        // No Size has been set yet, so this applies the Medium default. The size resources must
        // therefore already be in the application resources when the button is constructed.
        UpdateSize();
    }

    public ButtonSize Size
    {
        get => (ButtonSize)GetValue(SizeProperty);
        set => SetValue(SizeProperty, value);
    }

    public ButtonType Type
    {
        get => (ButtonType)GetValue(TypeProperty);
        set => SetValue(TypeProperty, value);
    }

    public int Spacing
    {
        get => (int)GetValue(SpacingProperty);
        // The private setter still writes the dependency property, so bindings to Spacing see each
        // change of Size.
        private set => SetValue(SpacingProperty, value);
    }

    public Icon LeftIcon
    {
        get => (Icon)GetValue(LeftIconProperty);
        set => SetValue(LeftIconProperty, value);
    }

    public Icon RightIcon
    {
        get => (Icon)GetValue(RightIconProperty);
        set => SetValue(RightIconProperty, value);
    }

    private void ToggleButton_Loaded(object? sender, RoutedEventArgs e)
    {
        UpdateStyle();
    }

    private void ToggleButton_Unloaded(object? sender, RoutedEventArgs e)
    {
        Loaded -= ToggleButton_Loaded;
        Unloaded -= ToggleButton_Unloaded;
    }

    /// <summary>
    /// Runs only on a change from the default; the constructor sets padding and spacing for a
    /// button left at Medium.
    /// </summary>
    private static void OnSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var toggleButton = (ToggleButton)d;

        toggleButton.UpdateSize();
    }

    private static void OnTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var toggleButton = (ToggleButton)d;

        // Before load, the Loaded handler applies the style instead.
        if (toggleButton.IsLoaded)
        {
            toggleButton.UpdateStyle();
        }
    }

    /// <summary>
    /// Only Translucent has a style; the default Primary keeps the current style, and any other
    /// Type throws at load.
    /// </summary>
    private void UpdateStyle()
    {
        if (Type == ButtonType.Primary)
        {
            return;
        }

        var style = Type switch
        {
            ButtonType.Translucent => Application.Current.Resources["ToggleButtonTranslucentStyle"],
            _ => throw new NotImplementedException()
        };
        Style = (Style)style;
    }

    private void UpdateSize()
    {
        // For Size Small, Padding comes from ButtonSmallPadding and Spacing from
        // ButtonSmallSpacing. Each resource is unboxed, so a Padding entry must be a Thickness and
        // a Spacing entry an int, or the cast throws. A Size outside the five named values throws
        // in this Padding switch, so Spacing is never reached.
        Padding = Size switch
        {
            ButtonSize.Medium => (Thickness)Application.Current.Resources["ButtonMediumPadding"],
            ButtonSize.Small => (Thickness)Application.Current.Resources["ButtonSmallPadding"],
            ButtonSize.ExtraSmall => (Thickness)Application.Current.Resources["ButtonExtraSmallPadding"],
            ButtonSize.Large => (Thickness)Application.Current.Resources["ButtonLargePadding"],
            ButtonSize.ExtraLarge => (Thickness)Application.Current.Resources["ButtonExtraLargePadding"],
            _ => throw new NotImplementedException()
        };

        Spacing = Size switch
        {
            ButtonSize.Medium => (int)Application.Current.Resources["ButtonMediumSpacing"],
            ButtonSize.Small => (int)Application.Current.Resources["ButtonSmallSpacing"],
            ButtonSize.ExtraSmall => (int)Application.Current.Resources["ButtonExtraSmallSpacing"],
            ButtonSize.Large => (int)Application.Current.Resources["ButtonLargeSpacing"],
            ButtonSize.ExtraLarge => (int)Application.Current.Resources["ButtonExtraLargeSpacing"],
            _ => throw new NotImplementedException()
        };
    }
}
