/*
 * Tells whether a connection comes from a device or a conference.
 */
namespace Quabelix.PulseSharp.Api.Domain.Enums;

public enum ConnectionSource
{
    Device,
    Conference
}
