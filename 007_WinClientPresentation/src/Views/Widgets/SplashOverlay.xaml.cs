using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Views.Widgets;

/// <summary>
/// The splash screen over the shell while the app starts; the splash service opens and closes it.
/// </summary>
public sealed partial class SplashOverlay : UserControl
{
    public static readonly DependencyProperty IsOpenProperty =
        DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(SplashOverlay), new PropertyMetadata(false, OnIsOpenChanged));

    public SplashOverlay()
    {
        InitializeComponent();
    }

    public bool IsOpen
    {
        get => (bool)GetValue(IsOpenProperty);
        set => SetValue(IsOpenProperty, value);
    }

    private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        => ((SplashOverlay)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
}
