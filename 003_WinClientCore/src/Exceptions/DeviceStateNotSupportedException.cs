/*
 * Thrown for a DeviceState value with no handling; the message quotes the state.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.Exceptions;

public class DeviceStateNotSupportedException : Exception
{
    public DeviceStateNotSupportedException(DeviceState deviceState) : base($"Device with state \"{deviceState}\" is not implemented.") {}
}
