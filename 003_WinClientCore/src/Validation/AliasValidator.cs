using WinClient.Core.Extensions;

namespace WinClient.Core.Validation;

/// <summary>
/// Checks typed and linked video addresses. A fully qualified alias is "alias@host"; a registered
/// alias may also be a bare alias, which the registration server completes.
/// </summary>
public sealed class AliasValidator
{
    /// <summary>
    /// The part before the first '@' must be a non-blank alias and the part after it a host name or
    /// IP address, e.g. "meet.room@video.example.com".
    /// </summary>
    public bool ValidateFullyQualifiedAlias(string? alias)
    {
        if (alias.IsNullOrEmptyOrWhiteSpace())
        {
            return false;
        }

        var at = alias!.IndexOf('@', StringComparison.Ordinal);
        return at > 0
            && IsAliasPart(alias[..at])
            && Uri.CheckHostName(alias[(at + 1)..]) != UriHostNameType.Unknown;
    }

    /// <summary>
    /// Accepts a fully qualified alias, or a bare one such as "room" while registered.
    /// </summary>
    public bool ValidateRegisteredAlias(string? alias)
        => alias is not null
            && (alias.Contains('@', StringComparison.Ordinal) ? ValidateFullyQualifiedAlias(alias) : IsAliasPart(alias));

    private static bool IsAliasPart(string part)
        => part.Length > 0 && !part.Any(c => c == '@' || char.IsWhiteSpace(c) || char.IsControl(c));
}
