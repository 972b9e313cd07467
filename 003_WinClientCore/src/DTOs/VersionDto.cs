/*
 * Immutable four-part version in which each part is limited to the ushort range of 0 to 65535.
 */
using WinClient.Core.Extensions;
using WinClient.Domain.ValueObjects.Base;

namespace WinClient.Core.DTOs;

public class VersionDto : ValueObject
{
    public VersionDto(ushort major, ushort minor, ushort build, ushort revision)
    {
        Major = major;
        Minor = minor;
        Build = build;
        Revision = revision;
    }

    public ushort Major { get; }
    public ushort Minor { get; }
    public ushort Build { get; }
    public ushort Revision { get; }

    public override string ToString()
    {
        // Joins the parts with dots in the order GetAtomicValues yields them, so parts 1, 2, 3 and
        // 4 give 1.2.3.4.
        return GetAtomicValues().Select(v => v.ToString()).JoinWith(".")!;
    }

    protected override IEnumerable<object?> GetAtomicValues()
    {
        yield return Major;
        yield return Minor;
        yield return Build;
        yield return Revision;
    }
}
