/*
 * Reads values passed into an AutoMapper mapping's Items, returning null when there are no items
 * or the key is absent.
 */
using System.Globalization;
using AutoMapper;

namespace WinClient.Core.Extensions;
public static class ResolutionContextExtensions
{
    public static string? GetItemOrDefault(this ResolutionContext context, string itemKey)
    {
        if (context.TryGetItems(out var items) && items!.ContainsKey(itemKey))
        {
            return (string)items[itemKey];
        }

        return null;
    }

    public static T? GetItemOrDefault<T>(this ResolutionContext context, string itemKey)
        where T : struct
    {
        if (context.TryGetItems(out var items) && items!.ContainsKey(itemKey))
        {
            var item = items[itemKey];
            if (item is not null)
            {
                // Converts with the invariant culture, so a stored string "3" becomes int 3
                // regardless of locale.
                return (T)Convert.ChangeType(item, typeof(T), CultureInfo.InvariantCulture);
            }
        }

        return null;
    }
}
