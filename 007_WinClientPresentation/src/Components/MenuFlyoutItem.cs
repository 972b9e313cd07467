/*
 * Menu flyout item that looks up its default style under its own type.
 */
using Microsoft.UI.Xaml;

namespace WinClient.Presentation.Components;

public class MenuFlyoutItem : Microsoft.UI.Xaml.Controls.MenuFlyoutItem
{
    public MenuFlyoutItem()
    {
        DefaultStyleKey = typeof(MenuFlyoutItem);
    }
}
