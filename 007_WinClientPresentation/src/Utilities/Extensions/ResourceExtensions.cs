/*
 * Looks up localized strings by key under WinClient.Presentation/Resources in the app's main
 * resource map, using one shared ResourceManager for every call.
 */
using Microsoft.Windows.ApplicationModel.Resources;

namespace WinClient.Presentation.Utilities.Extensions;

public static class ResourceExtensions
{
    private static ResourceManager resourceManager = new();

    public static string GetLocalized(this string resourceKey)
    {
        const string ApplicationPrefix = "WinClient.Presentation" + "/" + "Resources";
        // For key "Title" the id becomes "WinClient.Presentation/Resources/Title".
        var resourceID = ApplicationPrefix + '/' + resourceKey;

        var resourceMap = resourceManager.MainResourceMap;
        return resourceMap.GetValue(resourceID).ValueAsString;
    }
    public static string GetLocalizedOr(this string resourceKey, string fallbackValue)
    {
        const string ApplicationPrefix = "WinClient.Presentation" + "/" + "Resources";
        var resourceID = ApplicationPrefix + '/' + resourceKey;

        var resourceMap = resourceManager.MainResourceMap;
        return resourceMap.TryGetValue(resourceID)?.ValueAsString ?? fallbackValue;
    }
    public static ResourceMap GetLocalizedTree(this string reference)
    {
        // The reference goes straight after "WinClient.Presentation/", so it must name the
        // Resources segment itself if that subtree is wanted.
        return resourceManager.MainResourceMap.GetSubtree($"WinClient.Presentation/{reference}");
    }
}
