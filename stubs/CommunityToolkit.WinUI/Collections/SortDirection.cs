// Stand-in for CommunityToolkit.WinUI.Collections (Windows Community Toolkit), which no registry here
// serves. ConferenceViewModel imports the namespace but calls none of its members; this enum of the
// toolkit's keeps the namespace present.
namespace CommunityToolkit.WinUI.Collections;

public enum SortDirection
{
}
