using Quabelix.PulseSharp.Internal;
using WinClient.Domain.Enums;

namespace WinClient.Core.Contracts.Orchestrators;

/// <summary>
/// Selects, mutes and releases the media devices one operation at a time, and reports each outcome
/// through its events.
/// </summary>
public interface IDeviceOrchestrator : IDisposable
{
    event AsyncEventHandler<OrchestratingEventArgs>? Orchestrating;

    event AsyncEventHandler<DevicesChangedEventArgs>? DevicesChanged;

    event AsyncEventHandler<DeviceConnectedEventArgs>? DeviceConnected;

    event AsyncEventHandler<DeviceMutedEventArgs>? DeviceMuted;

    event AsyncEventHandler<DeviceBusyEventArgs>? DeviceBusy;

    event AsyncEventHandler<DeviceRevokedEventArgs>? DeviceRevoked;

    event AsyncEventHandler<DeviceFaultedEventArgs>? DeviceFaulted;

    /// <summary>
    /// Waits until every selected device has been released.
    /// </summary>
    Task WaitWhileOrchestratingAsync();

    Task SelectDeviceAsync(uint uid, bool? muted = null);

    Task DeselectDeviceAsync(uint uid);

    /// <summary>
    /// Without muted the device's mute state is toggled.
    /// </summary>
    Task ToggleDeviceMutedAsync(uint uid, bool? muted = null);

    Task<bool> ToggleAudioLevelListenerAsync(DeviceType deviceType, bool listen, uint audioRange = 1);
}

public class OrchestratingEventArgs(bool orchestrating) : EventArgs
{
    public bool Orchestrating { get; } = orchestrating;
}

public class DevicesChangedEventArgs : EventArgs;

/// <summary>
/// Base of the events about one device.
/// </summary>
public abstract class DeviceEventArgs(DeviceType type, uint uid) : EventArgs
{
    public DeviceType Type { get; } = type;

    public uint Uid { get; } = uid;
}

public class DeviceConnectedEventArgs(DeviceType type, uint uid) : DeviceEventArgs(type, uid);

public class DeviceMutedEventArgs(DeviceType type, uint uid, bool muted) : DeviceEventArgs(type, uid)
{
    public bool Muted { get; } = muted;
}

public class DeviceBusyEventArgs(DeviceType type, uint uid) : DeviceEventArgs(type, uid);

public class DeviceRevokedEventArgs(DeviceType type, uint uid) : DeviceEventArgs(type, uid);

public class DeviceFaultedEventArgs(DeviceType type, uint uid) : DeviceEventArgs(type, uid);
