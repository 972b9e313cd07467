using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Presentation.Windows.Base;

namespace WinClient.Presentation.Views.Widgets;

/// <summary>
/// A window's own title bar: the window title (and optionally the app icon) drawn into the title
/// bar area, which stays draggable.
/// </summary>
public sealed partial class Titlebar : UserControl
{
    public Titlebar()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Makes this control the title bar of <paramref name="window"/>, showing the title the window
    /// has now; call it after setting the window's Title.
    /// </summary>
    public void SetWindow(BaseWindow window, bool showIcon)
    {
        TitleBarText.Text = window.Title;
        TitleBarIcon.Visibility = showIcon ? Visibility.Visible : Visibility.Collapsed;

        window.ExtendsContentIntoTitleBar = true;
        window.SetTitleBar(this);
        window.Titlebar = this;
    }
}
