/*
 * Chooses the suggestion-box template for a meeting search item. An empty model, a no-result model
 * and a found meeting each get their own template.
 */
using WinClient.Core.Models;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Utilities.Selectors;

public class ConferenceSuggestBoxItemDataTemplateSelector : DataTemplateSelector
{
    public DataTemplate SearchedMeetingsTemplate { get; set; }
    public DataTemplate NoSearchedMeetingsTemplate { get; set; }
    public DataTemplate EmptyMeetingsTemplate { get; set; }

    protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
    {
        // The two special models are tested before SearchedMeetingModel, so if either of them
        // derives from it, its own template still wins.
        if (item is EmptySearchedMeetingModel)
        {
            return EmptyMeetingsTemplate;
        }
        else if (item is NoSearchedMeetingModel)
        {
            return NoSearchedMeetingsTemplate;
        }
        else if (item is SearchedMeetingModel)
        {
            return SearchedMeetingsTemplate;
        }

        // Unmatched items, null included, get the empty template rather than the base selector's
        // result.
        return EmptyMeetingsTemplate;
    }
}
