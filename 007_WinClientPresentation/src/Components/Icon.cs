/*
 * Resolves an icon's geometry string from the application resources and exposes it through the
 * read-only Data property. Type and Size changes both call UpdateShape, which builds a resource
 * key from the two values and copies the string found under it.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Presentation.Components.Enums;

namespace WinClient.Presentation.Components;

public sealed class Icon : Control
{
    /// <summary>
    /// The defaults Home and Unspecified raise no callback, so Data stays null until Type or Size
    /// is set to a different value.
    /// </summary>
    public static readonly DependencyProperty TypeProperty =
        DependencyProperty.Register(nameof(Type),
            typeof(IconType), typeof(Icon), new PropertyMetadata(IconType.Home,
                new PropertyChangedCallback(OnTypeChanged)));

    public static readonly DependencyProperty SizeProperty =
        DependencyProperty.Register(nameof(Size),
            typeof(IconSize), typeof(Icon), new PropertyMetadata(IconSize.Unspecified,
                new PropertyChangedCallback(OnSizeChanged)));

    public static readonly DependencyProperty DataProperty =
        DependencyProperty.Register(nameof(Data),
            typeof(string), typeof(Icon), new PropertyMetadata(null));

    public Icon()
    {
        DefaultStyleKey = typeof(Icon);
    }

    public IconType Type
    {
        get => (IconType)GetValue(TypeProperty);
        set => SetValue(TypeProperty, value);
    }

    public IconSize Size
    {
        get => (IconSize)GetValue(SizeProperty);
        set => SetValue(SizeProperty, value);
    }

    public string Data
    {
        get => (string)GetValue(DataProperty);
        private set => SetValue(DataProperty, value);
    }

    private static void OnTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var icon = (Icon)d;

        icon.UpdateShape();
    }

    private static void OnSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var icon = (Icon)d;

        icon.UpdateShape();
    }

    private void UpdateShape()
    {
        // With Unspecified the key has no size part, so Home gives "HomeShape"; otherwise the
        // enum's integer value is inserted, e.g. a Size whose value is 24 gives "Home24Shape".
        var sizeKey = Size == IconSize.Unspecified ? string.Empty : ((int)Size).ToString();
        var resourceKey = $"{Type}{sizeKey}Shape";

        // A missing key or a non-string resource leaves Data at its previous value instead of
        // clearing it.
        if (Application.Current.Resources.TryGetValue(resourceKey, out var resourceData))
        {
            if (resourceData is string data)
            {
                Data = data;
            }
        }
    }
}
