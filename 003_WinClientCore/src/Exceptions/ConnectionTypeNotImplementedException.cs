/*
 * NotImplementedException subtype naming the ConnectionType value that has no handling in the
 * message.
 */
using Quabelix.PulseSharp.Api.Domain.Enums;

namespace WinClient.Core.Exceptions;

public class ConnectionTypeNotImplementedException : NotImplementedException
{
    public ConnectionTypeNotImplementedException(ConnectionType type) : base($"Connection with type \"{type}\" is not implemented.") {}
}
