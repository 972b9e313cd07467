/*
 * Shows the icon pair for one MediaControl value. Constructing the button, or changing Control
 * through the dependency property callback, recomputes both IconSource and IconSourceInverted as
 * SVG images from app package assets. The two icon properties have private setters, so a template
 * can bind to them but only this class sets them. BackgroundBlur is the only value with icons, and
 * every other value throws.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using System;
using System.Diagnostics.CodeAnalysis;
using WinClient.Domain.Enums;

namespace WinClient.Presentation.Controls;

/// <summary>
/// A button that shows an icon and its inverted variant for the selected media control.
/// </summary>
[SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Needed for callback method")]
public class ControlButton : Button
{
    public ControlButton()
    {
        DefaultStyleKey = typeof(ControlButton);
        // Runs before any XAML setter, so the icons exist even when Control is never set.
        ChangeIconSource();
    }

    public MediaControl Control
    {
        get => (MediaControl)GetValue(ControlProperty);
        set => SetValue(ControlProperty, value);
    }

    public ImageSource IconSource
    {
        get => (ImageSource)GetValue(IconSourceProperty);
        private set => SetValue(IconSourceProperty, value);
    }

    public ImageSource IconSourceInverted
    {
        get => (ImageSource)GetValue(IconSourceInvertedProperty);
        private set => SetValue(IconSourceInvertedProperty, value);
    }

    /// <summary>
    /// The default BackgroundBlur matches the pair the constructor loads.
    /// </summary>
    public static readonly DependencyProperty ControlProperty =
        DependencyProperty.Register(nameof(Control),
            typeof(MediaControl),
            typeof(ControlButton),
            new PropertyMetadata(MediaControl.BackgroundBlur, new PropertyChangedCallback(OnIconChanged)));

    public static readonly DependencyProperty IconSourceProperty =
        DependencyProperty.Register(nameof(IconSource),
            typeof(ImageSource),
            typeof(ControlButton),
            new PropertyMetadata(null));

    public static readonly DependencyProperty IconSourceInvertedProperty =
        DependencyProperty.Register(nameof(IconSourceInverted),
            typeof(ImageSource),
            typeof(ControlButton),
            new PropertyMetadata(null));

    /// <summary>
    /// Runs only when Control changes, so a button left at the default never loads icons through
    /// this callback; the constructor loads them for the default.
    /// </summary>
    private static void OnIconChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var button = (ControlButton)d;
        button.ChangeIconSource();
    }

    private void ChangeIconSource()
    {
        // Each call creates new SvgImageSource objects. Any Control value other than
        // BackgroundBlur reaches the discard arm and throws ArgumentOutOfRangeException, whether
        // it comes from the constructor or from the change callback.
        IconSource = Control switch
        {
            MediaControl.BackgroundBlur => new SvgImageSource(new Uri("ms-appx:///WinClient.Presentation/Assets/Images/background-blur.svg")),
            _ => throw new ArgumentOutOfRangeException("Button Icon cannot be null", nameof(Control))
        };

        // Computed by the same switch, so the normal and inverted icons always belong to the same
        // control value.
        IconSourceInverted = Control switch
        {
            MediaControl.BackgroundBlur => new SvgImageSource(new Uri("ms-appx:///WinClient.Presentation/Assets/Images/background-blur-b.svg")),
            _ => throw new ArgumentOutOfRangeException("Button Icon cannot be null", nameof(Control))
        };
    }
}
