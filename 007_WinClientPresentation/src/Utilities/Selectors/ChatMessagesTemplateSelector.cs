/*
 * Maps each of the four chat message types to its own data template. The types are tested in order
 * and the first match wins; an item of any other type goes to the base DataTemplateSelector.
 * Unlike the container style selector, this keeps information messages apart from messages sent by
 * others.
 */
using WinClient.Core.Models;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Utilities.Selectors;

public class ChatMessagesTemplateSelector : DataTemplateSelector
{
    public DataTemplate MineMessageTemplate { get; set; }
    public DataTemplate TheirMessageTemplate { get; set; }
    public DataTemplate InformationMessageTemplate { get; set; }
    public DataTemplate DividerMessageTemplate { get; set; }

    protected override DataTemplate SelectTemplateCore(object item)
    {
        if (item is MineMessage) {
            return MineMessageTemplate;
        }
        else if (item is TheirMessage) {
            return TheirMessageTemplate;
        }
        else if (item is InformationMessage) {
            return InformationMessageTemplate;
        }
        else if (item is DividerMessage) {
            return DividerMessageTemplate;
        }

        return base.SelectTemplateCore(item);
    }
}
