/*
 * Holds a major and minor version pair as read-only unsigned values.
 */
namespace Quabelix.PulseSharp.Api.Domain;

public class InfinityVersion
{
    public InfinityVersion(ulong major, ulong minor)
    {
        Major = major;
        Minor = minor;
    }

    public ulong Major { get; }
    public ulong Minor { get; }
}
