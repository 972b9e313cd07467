/*
 * Gives every group in the conference suggestion box, at every nesting level,
 * SearchedMeetingsStyle; neither the group nor its level changes the choice.
 */
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Utilities.Selectors;

public class ConferenceSuggestBoxGroupStyleSelector : GroupStyleSelector
{
    public GroupStyle SearchedMeetingsStyle { get; set; }
    public GroupStyle EmptyMeetingsStyle { get; set; }

    protected override GroupStyle SelectGroupStyleCore(object group, uint level)
    {
        return SearchedMeetingsStyle;
    }
}
