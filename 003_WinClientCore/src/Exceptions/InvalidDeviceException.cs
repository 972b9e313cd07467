/*
 * Wraps the cause of an invalid device, identified by its Uid.
 */
namespace WinClient.Core.Exceptions;

public class InvalidDeviceException : Exception
{
    public InvalidDeviceException(uint uid, Exception ex) : base($"Device with Uid \"{uid}\" is invalid.", ex) {}
}
