/*
 * Defines a platform button subtype with its own default style key and two icon settings, IconType
 * and IconSize. Both are plain dependency properties with defaults Home and Unspecified and no
 * change callbacks; nothing in this class reads them, so they take effect only where something
 * else binds to them.
 */
using Microsoft.UI.Xaml;
using WinClient.Presentation.Components.Enums;

namespace WinClient.Presentation.Components;

public sealed class IconButton : Microsoft.UI.Xaml.Controls.Button
{
    public static readonly DependencyProperty IconTypeProperty =
        DependencyProperty.Register(nameof(IconType),
            typeof(IconType), typeof(IconButton), new PropertyMetadata(IconType.Home));

    public static readonly DependencyProperty IconSizeProperty =
        DependencyProperty.Register(nameof(IconSize),
            typeof(IconSize), typeof(IconButton), new PropertyMetadata(IconSize.Unspecified));

    public IconButton()
    {
        DefaultStyleKey = typeof(IconButton);
    }

    public IconType IconType
    {
        get => (IconType)GetValue(IconTypeProperty);
        set => SetValue(IconTypeProperty, value);
    }

    public IconSize IconSize
    {
        get => (IconSize)GetValue(IconSizeProperty);
        set => SetValue(IconSizeProperty, value);
    }
}
