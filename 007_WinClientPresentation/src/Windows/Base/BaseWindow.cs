/*
 * Abstract WinUIEx window base for IBaseWindow, adding a settable, nullable title bar element.
 */
using Microsoft.UI.Xaml;
using WinClient.Core.Contracts;

namespace WinClient.Presentation.Windows.Base;

public abstract class BaseWindow : WinUIEx.WindowEx, IBaseWindow
{
    public UIElement? Titlebar { get; set; }
}
