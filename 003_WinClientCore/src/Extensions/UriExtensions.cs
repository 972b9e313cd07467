/*
 * Returns the absolute URI with percent-escapes decoded, so %20 becomes a space; a null uri
 * throws.
 */
namespace WinClient.Core.Extensions;

public static class UriExtensions
{
    public static string ToUnescapedAbsoluteUri(this Uri uri)
    {
        ArgumentNullException.ThrowIfNull(uri);
        return Uri.UnescapeDataString(uri.AbsoluteUri);
    }
}
