/*
 * Chooses the container style for a chat message by its runtime type. MineMessage gets
 * MineMessageStyle, DividerMessage gets DividerMessageStyle, and items of other types fall back to
 * the base selector.
 */
using WinClient.Core.Models;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Utilities.Selectors;

public class ChatMessagesContainerStyleSelector : StyleSelector
{
    public Style MineMessageStyle { get; set; }
    public Style TheirMessageStyle { get; set; }
    public Style DividerMessageStyle { get; set; }

    protected override Style SelectStyleCore(object item, DependencyObject container)
    {
        if (item is MineMessage) {
            return MineMessageStyle;
        }
        else if (item is TheirMessage || item is InformationMessage) {
            // Information messages share the style of messages from others, although the template
            // selector gives them a template of their own.
            return TheirMessageStyle;
        }
        else if (item is DividerMessage) {
            return DividerMessageStyle;
        }

        return base.SelectStyleCore(item, container);
    }
}
