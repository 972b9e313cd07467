/*
 * Connection lifecycle states; the default value zero is Disconnected.
 */
namespace Quabelix.PulseSharp.Api.Domain.Enums;

public enum ConnectionState
{
    Disconnected,
    Connecting,
    Reconnecting,
    Connected,
    Disconnecting
}
