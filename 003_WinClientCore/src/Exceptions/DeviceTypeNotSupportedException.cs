/*
 * Thrown for a DeviceType value with no handling; the message quotes the type.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.Exceptions;

public class DeviceTypeNotSupportedException : Exception
{
    public DeviceTypeNotSupportedException(DeviceType deviceType) : base($"Device with type \"{deviceType}\" is not implemented.") {}
}
