/*
 * Names the conference roles a participant can hold: guest, host, unknown.
 */
namespace Quabelix.PulseSharp.Api.Domain.Enums;

public enum ConferenceRole
{
    Guest,
    Host,
    Unknown
}
