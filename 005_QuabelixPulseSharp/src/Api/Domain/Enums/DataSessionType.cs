/*
 * Bit flags combine with OR, e.g. Main | Sharing equals 10; no zero member.
 */
namespace Quabelix.PulseSharp.Api.Domain.Enums;

[Flags]
public enum DataSessionType
{
    Self          = 1 << 0,
    Main          = 1 << 1,
    Presentation  = 1 << 2,
    Sharing       = 1 << 3
}
