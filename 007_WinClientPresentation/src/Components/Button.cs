/*
 * Extends the platform button with design-system size and type settings that are resolved from the
 * application resources. Size takes effect at once: the constructor and every Size change call
 * UpdateSize, so Padding and the read-only Spacing follow the current Size. Type instead selects a
 * whole Style, which is assigned when the control is loaded and again on each Type change made
 * while it is loaded. LeftIcon, RightIcon and IsLoading are only stored as dependency properties;
 * nothing in this class reads them.
 */
using System;
using Microsoft.UI.Xaml;
using WinClient.Presentation.Components.Enums;

namespace WinClient.Presentation.Components;

public sealed class Button : Microsoft.UI.Xaml.Controls.Button
{
    /// <summary>
    /// Each Size change raises OnSizeChanged, which recomputes Padding and Spacing whether or not
    /// the button is loaded yet.
    /// </summary>
    public static readonly DependencyProperty SizeProperty =
        DependencyProperty.Register(nameof(Size),
            typeof(ButtonSize), typeof(Button), new PropertyMetadata(ButtonSize.Medium,
                new PropertyChangedCallback(OnSizeChanged)));

    /// <summary>
    /// Type has no visible effect until Loaded; a value set while unloaded is read by the Loaded
    /// handler when it runs.
    /// </summary>
    public static readonly DependencyProperty TypeProperty =
        DependencyProperty.Register(nameof(Type),
            typeof(ButtonType), typeof(Button), new PropertyMetadata(ButtonType.Primary,
                new PropertyChangedCallback(OnTypeChanged)));

    /// <summary>
    /// Spacing is derived from Size and has a private setter, so the default 0 is overwritten as
    /// soon as the constructor runs UpdateSize.
    /// </summary>
    public static readonly DependencyProperty SpacingProperty =
        DependencyProperty.Register(nameof(Spacing),
            typeof(int), typeof(Button), new PropertyMetadata(0));

    public static readonly DependencyProperty LeftIconProperty =
        DependencyProperty.Register(nameof(LeftIcon),
            typeof(Icon), typeof(Button), new PropertyMetadata(null));

    public static readonly DependencyProperty RightIconProperty =
        DependencyProperty.Register(nameof(RightIcon),
            typeof(Icon), typeof(Button), new PropertyMetadata(null));

    public static readonly DependencyProperty IsLoadingProperty =
        DependencyProperty.Register(nameof(IsLoading),
            typeof(bool), typeof(Button), new PropertyMetadata(false));

    public Button()
    {
        DefaultStyleKey = typeof(Button);
        // Size may keep its default and then never raise a change callback.
        UpdateSize();

        // Loaded is where the type-specific Style is first assigned, because OnTypeChanged skips
        // buttons that are not loaded.
        Loaded += Button_Loaded;
        Unloaded += Button_Unloaded;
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

    public bool IsLoading
    {
        get => (bool)GetValue(IsLoadingProperty);
        set => SetValue(IsLoadingProperty, value);
    }

    private void Button_Loaded(object sender, RoutedEventArgs e)
    {
        UpdateStyle();
    }

    private void Button_Unloaded(object sender, RoutedEventArgs e)
    {
        // Both handlers are detached here, so if the same instance is loaded again, Button_Loaded
        // does not run and the Style stays as last set until Type changes while loaded.
        Loaded -= Button_Loaded;
        Unloaded -= Button_Unloaded;
    }

    private static void OnSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var button = (Button)d;

        button.UpdateSize();
    }

    private static void OnTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var button = (Button)d;

        // Before load the Style is left alone; Button_Loaded applies it later from the current
        // Type, so a Type set in XAML is applied once, at load.
        if (button.IsLoaded)
        {
            button.UpdateStyle();
        }
    }

    private void UpdateStyle()
    {
        // Each ButtonType maps to one named Style in the application resources, e.g.
        // TertiaryDanger picks ButtonTertiaryDangerStyle; a value outside these ten throws
        // ArgumentOutOfRangeException.
        var style = Type switch
        {
            ButtonType.Primary => Application.Current.Resources["ButtonPrimaryStyle"],
            ButtonType.Secondary => Application.Current.Resources["ButtonSecondaryStyle"],
            ButtonType.Tertiary => Application.Current.Resources["ButtonTertiaryStyle"],
            ButtonType.Text => Application.Current.Resources["ButtonTextStyle"],
            ButtonType.TextBlack => Application.Current.Resources["ButtonTextBlackStyle"],
            ButtonType.PrimaryDanger => Application.Current.Resources["ButtonPrimaryDangerStyle"],
            ButtonType.TertiaryDanger => Application.Current.Resources["ButtonTertiaryDangerStyle"],
            ButtonType.PrimarySuccess => Application.Current.Resources["ButtonPrimarySuccessStyle"],
            ButtonType.TertiarySuccess => Application.Current.Resources["ButtonTertiarySuccessStyle"],
            ButtonType.Translucent => Application.Current.Resources["ButtonTranslucentStyle"],
            _ => throw new ArgumentOutOfRangeException(nameof(Type)),
        };

        // Assigning Style replaces any Style set on this button from outside, including one set
        // before load.
        Style = (Style)style;
    }

    private void UpdateSize()
    {
        // Padding and spacing come from two parallel lookups on the same Size, so a new ButtonSize
        // member needs an entry in both switches and both resources.
        var padding = Size switch
        {
            ButtonSize.Medium => Application.Current.Resources["ButtonMediumPadding"],
            ButtonSize.Small => Application.Current.Resources["ButtonSmallPadding"],
            ButtonSize.ExtraSmall => Application.Current.Resources["ButtonExtraSmallPadding"],
            ButtonSize.Large => Application.Current.Resources["ButtonLargePadding"],
            ButtonSize.ExtraLarge => Application.Current.Resources["ButtonExtraLargePadding"],
            _ => throw new ArgumentOutOfRangeException(nameof(Size)),
        };

        // The cast requires the padding resource to be a Thickness, and the spacing resource below
        // to be a boxed int; any other type throws InvalidCastException.
        Padding = (Thickness)padding;

        var spacing = Size switch
        {
            ButtonSize.Medium => Application.Current.Resources["ButtonMediumSpacing"],
            ButtonSize.Small => Application.Current.Resources["ButtonSmallSpacing"],
            ButtonSize.ExtraSmall => Application.Current.Resources["ButtonExtraSmallSpacing"],
            ButtonSize.Large => Application.Current.Resources["ButtonLargeSpacing"],
            ButtonSize.ExtraLarge => Application.Current.Resources["ButtonExtraLargeSpacing"],
            _ => throw new ArgumentOutOfRangeException(nameof(Size)),
        };

        // Goes through the private setter, so Spacing changes only when Size does.
        Spacing = (int)spacing;
    }
}
