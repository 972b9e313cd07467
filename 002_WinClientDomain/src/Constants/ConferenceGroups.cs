namespace WinClient.Domain.Constants;

/// <summary>
/// Provides conference group names.
/// </summary>
public static class ConferenceGroups
{
    /// <summary>
    /// Values read as resource keys for group titles rather than display text.
    /// </summary>
    public const string Favorites = "Search_FavoritesGroup";

    public const string Recent = "Search_RecentGroup";

    public const string Directory = "Search_DirectoryGroup";
}
