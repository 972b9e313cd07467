/*
 * Wraps the cause of an invalid incoming call, identified by its id.
 */
namespace WinClient.Core.Exceptions;

public class InvalidIncomingCallException : Exception
{
    public InvalidIncomingCallException(uint id, Exception ex) : base($"IncomingCall with id \"{id}\" is invalid.", ex) {}
}
