/*
 * Kinds of connection; the default value zero is Unknown.
 */
namespace Quabelix.PulseSharp.Api.Domain.Enums;

public enum ConnectionType
{
    Unknown,
    Connecting,
    WaitingRoom,
    Ivr,
    Conference,
    Lecture,
    Gateway,
    TestCall
}
