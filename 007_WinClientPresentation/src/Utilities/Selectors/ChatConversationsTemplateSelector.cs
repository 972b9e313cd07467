/*
 * Chooses the data template for a conversation item by its runtime type.
 * ChatConversationNotStarted and ChatConversationStarted each map to their own template property
 * set from XAML; other items go to the base DataTemplateSelector.
 */
using WinClient.Core.Models;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Utilities.Selectors;

public class ChatConversationsTemplateSelector : DataTemplateSelector
{
    public DataTemplate ChatConversationNotStartedTemplate { get; set; }
    public DataTemplate ChatConversationStartedTemplate { get; set; }

    protected override DataTemplate SelectTemplateCore(object item)
    {
        if (item is ChatConversationNotStarted)
        {
            return ChatConversationNotStartedTemplate;
        }
        else if (item is ChatConversationStarted)
        {
            return ChatConversationStartedTemplate;
        }

        return base.SelectTemplateCore(item);
    }
}
