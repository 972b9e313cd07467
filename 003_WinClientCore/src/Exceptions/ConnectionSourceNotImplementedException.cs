/*
 * NotImplementedException subtype naming the ConnectionSource value that has no handling in the
 * message.
 */
using Quabelix.PulseSharp.Api.Domain.Enums;

namespace WinClient.Core.Exceptions;

public class ConnectionSourceNotImplementedException : NotImplementedException
{
    public ConnectionSourceNotImplementedException(ConnectionSource source) : base($"Connection with source \"{source}\" is not implemented.") {}
}
