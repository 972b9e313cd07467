/*
 * Toggle menu flyout item that takes its default style from a style keyed to its own type.
 */
using Microsoft.UI.Xaml;

namespace WinClient.Presentation.Components;

public class ToggleSwitchMenuFlyoutItem : Microsoft.UI.Xaml.Controls.ToggleMenuFlyoutItem
{
    public ToggleSwitchMenuFlyoutItem()
    {
        DefaultStyleKey = typeof(ToggleSwitchMenuFlyoutItem);
    }
}
