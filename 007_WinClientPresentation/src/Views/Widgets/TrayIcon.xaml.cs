using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Presentation.Views.Widgets;

/// <summary>
/// The notification-area icon: a click shows or hides the main window; its menu shows the
/// title and offers show/hide, the data folder and exit.
/// </summary>
public sealed partial class TrayIcon : UserControl, IDisposable
{
    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(nameof(Title), typeof(string), typeof(TrayIcon), new PropertyMetadata(string.Empty));

    public TrayIcon()
    {
        InitializeComponent();
    }

    /// <summary>
    /// DataContext must be the shell's TrayIconViewModel; the menu's x:Bind paths read its commands.
    /// </summary>
    public TrayIconViewModel ViewModel => (TrayIconViewModel)DataContext;

    /// <summary>
    /// The first, disabled line of the menu.
    /// </summary>
    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    /// <summary>
    /// Removes the icon from the notification area.
    /// </summary>
    public void Dispose() => TaskbarIcon.Dispose();
}
