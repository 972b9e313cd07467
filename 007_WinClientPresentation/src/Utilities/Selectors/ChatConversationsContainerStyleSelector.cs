/*
 * Picks a container style for each conversation in a list. Not-started conversations get
 * ChatConversationNotStartedStyle, started ones get ChatConversationStartedStyle, and any other
 * item falls back to the base selector.
 */
using WinClient.Core.Models;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Utilities.Selectors;

public class ChatConversationsContainerStyleSelector : StyleSelector
{
    public Style ChatConversationNotStartedStyle { get; set; }
    public Style ChatConversationStartedStyle { get; set; }

    protected override Style SelectStyleCore(object item, DependencyObject container)
    {
        if (item is ChatConversationNotStarted)
        {
            return ChatConversationNotStartedStyle;
        }
        else if (item is ChatConversationStarted)
        {
            return ChatConversationStartedStyle;
        }

        return base.SelectStyleCore(item, container);
    }
}
