/*
 * Video address value object made of an alias and a server and compared on both. For parses one
 * string and takes the server from the text after the first '@', while ToString rebuilds the
 * combined form. The string conversions go through these two methods.
 */
using System;
using System.Collections.Generic;
using WinClient.Domain.ValueObjects.Base;

namespace WinClient.Domain.ValueObjects;

public class VideoAddress : ValueObject
{
    public string? Alias { get; private set; }

    public string? Server { get; private set; }

    /// <summary>
    /// A null VideoAddress throws here, since ToString is called on it.
    /// </summary>
    public static implicit operator string?(VideoAddress address) => address.ToString();

    public static explicit operator VideoAddress?(string? address) => For(address);

    public static VideoAddress? For(string? address)
    {
        try
        {
            // For "room@host", Alias keeps the whole "room@host" and Server becomes "host"; for
            // "room", Server is empty.
            return new VideoAddress
            {
                Alias = address,
                Server = HasEmailFormat(address) ? address![(address.IndexOf('@', StringComparison.Ordinal) + 1)..] : string.Empty
            };
        }
        catch (Exception e)
        {
            // A null address makes HasEmailFormat throw, and the exception is wrapped here as
            // InvalidOperationException.
            throw new InvalidOperationException($"Invalid video address \"{address}\".", e);
        }
    }

    public static VideoAddress For(string alias, string server) => new() { Alias = alias, Server = server };

    /// <summary>
    /// Alias is printed alone when it already holds '@' or Server is empty; otherwise the result is
    /// Alias@Server, so For("room", "host") gives "room@host".
    /// </summary>
    public override string ToString() => $"{((HasEmailFormat(Alias) || string.IsNullOrEmpty(Server)) ? Alias : $"{Alias}@{Server}")}";

    protected override IEnumerable<object?> GetAtomicValues()
    {
        yield return Alias;
        yield return Server;
    }

    private static bool HasEmailFormat(string? address) => address!.Contains('@', StringComparison.InvariantCulture);
}
