/*
 * Connects, disconnects and mutes cameras, microphones and speakers through the Pulse device
 * manager, keeps the device repository and a per-type record of the selected device in step, and
 * raises async events for each outcome. The select, deselect and mute operations and the two
 * device-manager callbacks all run through SafeRunAsync, which serializes them on a one-slot
 * semaphore, raises Orchestrating around each one, and passes exceptions to the error reporter.
 * Each of these opens a repository scope, loads the device by uid, and calls a private helper that
 * drives the device manager and turns success or a PulseDeviceSessionException into a DeviceState.
 * It then saves and raises connected, muted or a failure event chosen from that state.
 * UpdateDevicesAsync compares the three selected* tuples with the refreshed repository to detect
 * devices that were unplugged or plugged back in.
 */
using AutoMapper;
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Internal;
using Quabelix.PulseSharp.Internal.Exceptions;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Domain.Enums;

namespace WinClient.Presentation.Orchestrators;

/// <summary>
/// Owns its event subscriptions and the semaphore, so callers must dispose it; one instance tracks
/// at most one selected device of each type.
/// </summary>
public class DeviceOrchestrator : IDeviceOrchestrator
{
    private readonly IErrorReporter errorReporter;
    private readonly PulseEventSubscriber eventSubscriber;
    private readonly PulseDeviceManager deviceManager;
    private readonly IPrivacyService privacyService;
    private readonly IMapper mapper;
    private readonly IServiceProvider serviceProvider;
    /// <summary>
    /// One permit, so a CurrentCount of 0 means an operation holds it; ReportOrchestratingAsync
    /// turns that count into its busy flag.
    /// </summary>
    private readonly SemaphoreSlim semaphore = new(1, 1);
    /// <summary>
    /// Uid 0 stands for "nothing selected" after a deselect or reset, and connected is the flag
    /// that WaitWhileOrchestratingAsync polls.
    /// </summary>
    private (uint DeviceUid, bool connected) selectedCamera;
    private (uint DeviceUid, bool connected) selectedMicrophone;
    private (uint DeviceUid, bool connected) selectedSpeaker;

    public DeviceOrchestrator(
        IErrorReporter errorReporter,
        PulseEventSubscriber eventSubscriber,
        PulseDeviceManager deviceManager,
        IPrivacyService privacyService,
        IMapper mapper,
        IServiceProvider serviceProvider
    )
    {
        this.errorReporter = errorReporter;
        this.eventSubscriber = eventSubscriber;
        this.deviceManager = deviceManager;
        this.privacyService = privacyService;
        this.mapper = mapper;
        this.serviceProvider = serviceProvider;

        // These handlers stay attached until Dispose(true) removes them.
        this.eventSubscriber.DevicesUpdated += OnDevicesUpdated;
        this.eventSubscriber.DeviceError += OnDeviceError;
    }

    /// <summary>
    /// Dispose(false) does nothing, because all cleanup sits in the disposing branch.
    /// </summary>
    ~DeviceOrchestrator()
    {
        Dispose(false);
    }

    public event AsyncEventHandler<OrchestratingEventArgs>? Orchestrating;
    public event AsyncEventHandler<DevicesChangedEventArgs>? DevicesChanged;
    public event AsyncEventHandler<DeviceConnectedEventArgs>? DeviceConnected;
    public event AsyncEventHandler<DeviceMutedEventArgs>? DeviceMuted;
    public event AsyncEventHandler<DeviceBusyEventArgs>? DeviceBusy;
    public event AsyncEventHandler<DeviceRevokedEventArgs>? DeviceRevoked;
    public event AsyncEventHandler<DeviceFaultedEventArgs>? DeviceFaulted;

    /// <inheritdoc/>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <inheritdoc/>
    public async Task WaitWhileOrchestratingAsync()
    {
        // The local function rereads the fields on every call, so the loop sees changes made by
        // operations running elsewhere.
        bool isAnyDeviceConnected() => selectedCamera.connected || selectedMicrophone.connected || selectedSpeaker.connected;
        // This method disconnects nothing itself. It returns only after deselects, detected
        // unplugs or resets have cleared all three connected flags, checking every 10 ms.
        if (isAnyDeviceConnected())
        {
            await ReportOrchestratingAsync();
            while (isAnyDeviceConnected())
            {
                await Task.Delay(10).ConfigureAwait(false);
            }
        }
    }

    /// <inheritdoc/>
    public Task SelectDeviceAsync(uint uid, bool? muted = null) => SafeRunAsync(() =>
        serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo =>
        {
            // A uid the repository no longer knows falls through to TryResetInternalDevice, which
            // clears whichever selection still holds it.
            var device = await deviceRepo.GetDeviceAsync(uid);
            if (device is not null)
            {
                // All devices of the same type are loaded so the private SelectDeviceAsync can
                // clear Selected on the others; only one device per type stays selected.
                var devices = device.Type switch
                {
                    DeviceType.Camera => await deviceRepo.GetCamerasAsync(),
                    DeviceType.Microphone => await deviceRepo.GetMicrophonesAsync(),
                    DeviceType.Speaker => await deviceRepo.GetSpeakersAsync(),
                    _ => throw new DeviceTypeNotSupportedException(device.Type)
                };

                // A null muted connects without any mute call, which leaves the device Active.
                var connected = await SelectDeviceAsync(devices, device, muted);

                // Saving before the events are raised means the stored state already shows the
                // outcome when subscribers run.
                await deviceRepo.SaveChangesAsync();

                if (connected) await ReportDeviceConnectedAsync(device);
                else await ReportDeviceFailureAsync(device);
            }
            else TryResetInternalDevice(uid);
        })
    );

    /// <inheritdoc/>
    public Task DeselectDeviceAsync(uint uid) => SafeRunAsync(() =>
        serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo =>
        {
            var device = await deviceRepo.GetDeviceAsync(uid);
            if (device is not null)
            {
                // False whenever DisconnectDeviceAsync returned Revoked, Busy or Error, which are
                // the states ReportDeviceFailureAsync can handle.
                var disconnected = await DeselectDeviceAsync(device);

                await deviceRepo.SaveChangesAsync();

                if (!disconnected) await ReportDeviceFailureAsync(device);
            }
            else TryResetInternalDevice(uid);
        })
    );

    /// <inheritdoc/>
    public Task ToggleDeviceMutedAsync(uint uid, bool? muted = null) => SafeRunAsync(() =>
        serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo =>
        {
            var device = await deviceRepo.GetDeviceAsync(uid);
            if (device is not null)
            {
                // Null means the new state is neither Muted nor Active. For example, toggling a
                // device in Busy state yields Error, which is reported as DeviceFaulted.
                var mutedUnmuted = await ToggleDeviceMutedAsync(device, muted);

                await deviceRepo.SaveChangesAsync();

                if (mutedUnmuted.HasValue) await ReportDeviceMutedAsync(device, mutedUnmuted.Value);
                else await ReportDeviceFailureAsync(device);
            }
            else TryResetInternalDevice(uid);
        })
    );

    /// <inheritdoc/>
    public async Task<bool> ToggleAudioLevelListenerAsync(DeviceType deviceType, bool listen, uint audioRange = 1)
    {
        // Runs outside SafeRunAsync, so it is not queued behind other operations and raises no
        // Orchestrating event. It returns true only for a microphone whose listener call
        // succeeded; Speaker returns false without a call, and other types throw into the catch
        // and also return false.
        try
        {
            switch (deviceType)
            {
                case DeviceType.Microphone:
                    await Task.Run(() => deviceManager.ListenForMicrophoneLevel(audioRange, listen)).ConfigureAwait(false);
                    break;
                case DeviceType.Speaker:
                    return false;
                default:
                    throw new DeviceTypeNotSupportedException(deviceType);
            }
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    /// <inheritdoc/>
    protected virtual void Dispose(bool disposing)
    {
        // Disposing the semaphore while an operation still holds it would make that operation's
        // Release throw.
        if (disposing)
        {
            semaphore.Dispose();
            eventSubscriber.DevicesUpdated -= OnDevicesUpdated;
            eventSubscriber.DeviceError -= OnDeviceError;
        }
    }

    private void OnDevicesUpdated(DevicesUpdatedEventArgs args)
    {
        // The returned task is not awaited, so the callback returns at once while the refresh
        // waits its turn on the semaphore; SafeRunAsync catches its exceptions.
        UpdateDevicesAsync();
    }

    private void OnDeviceError(DeviceErrorEventArgs args)
    {
        // Fire-and-forget like OnDevicesUpdated; the fault is applied once earlier queued
        // operations finish.
        FaultDeviceAsync(args.DeviceUid, args.Error);
    }

    private async Task UpdateDevicesAsync() => await SafeRunAsync(() =>
        serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo =>
        {
            deviceRepo.RefreshDevices();
            // Save changes early because we need access to updated device UIDs.
            await deviceRepo.SaveChangesAsync();

            var camDevices = await deviceRepo.GetCamerasAsync();
            var micDevices = await deviceRepo.GetMicrophonesAsync();
            var spkDevices = await deviceRepo.GetSpeakersAsync();

            // SingleOrDefault yields null when nothing matches, which covers uid 0 unless a device
            // has that uid. It throws if two devices share a uid, and SafeRunAsync then reports
            // the exception.
            var currentCamDevice = camDevices.SingleOrDefault(c => c.Uid == selectedCamera.DeviceUid);
            var currentMicDevice = micDevices.SingleOrDefault(m => m.Uid == selectedMicrophone.DeviceUid);
            var currentSpkDevice = spkDevices.SingleOrDefault(s => s.Uid == selectedSpeaker.DeviceUid);

            // When camera or microphone were connected but don't appear among current devices, they must have been disconnected
            var camDisconnected = currentCamDevice is null && selectedCamera.connected;
            // Example: microphone 7 is recorded as connected and absent after the refresh, so
            // micDisconnected is true; its flag is cleared and DeviceFaulted is raised for uid 7.
            var micDisconnected = currentMicDevice is null && selectedMicrophone.connected;
            var spkDisconnected = currentSpkDevice is null && selectedSpeaker.connected;

            // When camera or microphone were disconnected but appear among current devices, they must have been reconnected
            var camReconnected = currentCamDevice?.State == DeviceState.None && !selectedCamera.connected;
            // Example: after that unplug the tuple holds (7, false); when microphone 7 reappears
            // with state None, micReconnected is true and it is connected again. A null device
            // gives false, so the ! below only runs on a found device.
            var micReconnected = currentMicDevice?.State == DeviceState.None && !selectedMicrophone.connected;
            var spkReconnected = currentSpkDevice?.State == DeviceState.None && !selectedSpeaker.connected;

            // Try to update internal camera device
            if (camDisconnected)
            {
                // The uid is kept and only the flag cleared, so a later refresh can recognise the
                // same device when it returns.
                UpdateInternalDevice(DeviceType.Camera, selectedCamera.DeviceUid, false);
                await ReportDeviceFaultedAsync(DeviceType.Camera, selectedCamera.DeviceUid);
            }
            else if (camReconnected)
            {
                // No mute argument is passed, so a reconnected device comes back Active even if it
                // was muted before the unplug.
                if (await SelectDeviceAsync(camDevices, currentCamDevice!))
                {
                    await ReportDeviceConnectedAsync(currentCamDevice!);
                }
                else
                {
                    await ReportDeviceFailureAsync(currentCamDevice!);
                }
            }

            // Try to update internal microphone device
            if (micDisconnected)
            {
                UpdateInternalDevice(DeviceType.Microphone, selectedMicrophone.DeviceUid, false);
                await ReportDeviceFaultedAsync(DeviceType.Microphone, selectedMicrophone.DeviceUid);
            }
            else if (micReconnected)
            {
                if (await SelectDeviceAsync(micDevices, currentMicDevice!))
                {
                    await ReportDeviceConnectedAsync(currentMicDevice!);
                }
                else
                {
                    await ReportDeviceFailureAsync(currentMicDevice!);
                }
            }

            // Try to update internal speaker device
            if (spkDisconnected)
            {
                UpdateInternalDevice(DeviceType.Speaker, selectedSpeaker.DeviceUid, false);
                await ReportDeviceFaultedAsync(DeviceType.Speaker, selectedSpeaker.DeviceUid);
            }
            else if (spkReconnected)
            {
                if (await SelectDeviceAsync(spkDevices, currentSpkDevice!))
                {
                    await ReportDeviceConnectedAsync(currentSpkDevice!);
                }
                else
                {
                    await ReportDeviceFailureAsync(currentSpkDevice!);
                }
            }

            // This second save persists the Selected and State changes made by any reconnects.
            await deviceRepo.SaveChangesAsync();

            // Raised once per refresh, after every per-device event, including when nothing was
            // unplugged or replugged.
            await ReportDevicesChangedAsync();
        })
    );

    private Task FaultDeviceAsync(uint uid, PulseErrorType error) => SafeRunAsync(() =>
        serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo =>
        {
            // Reached only from the device manager's error callback; the selection tuples are left
            // unchanged when the device exists.
            var device = await deviceRepo.GetDeviceAsync(uid);
            if (device is not null)
            {
                // Denied access takes precedence over the error code. Only when access is granted
                // does PULSE_ERROR_DEVICE_BUSY map to Busy, and every other error maps to Error.
                device.State = !privacyService.IsDeviceAccessGranted(device.Type)
                    ? DeviceState.Revoked
                    : error == PulseErrorType.PULSE_ERROR_DEVICE_BUSY
                        ? DeviceState.Busy
                        : DeviceState.Error;

                // The device's State is always Revoked, Busy or Error here, so
                // ReportDeviceFailureAsync always has an event to raise.
                await deviceRepo.SaveChangesAsync();
                await ReportDeviceFailureAsync(device);
            }
            else TryResetInternalDevice(uid);
        })
    );

    /// <summary>
    /// Selected is set to true even when the connection fails. The tuple then keeps the uid with
    /// connected false, which lets UpdateDevicesAsync retry once the device shows up with state
    /// None.
    /// </summary>
    private async Task<bool> SelectDeviceAsync(IList<DeviceModel> devices, DeviceModel device, bool? muted = null)
    {
        foreach (var dev in devices)
        {
            // The target device is in this list too; it is cleared here and set again below.
            dev.Selected = false;
        }

        device.State = muted.HasValue
            ? await ConnectDeviceAsync(device, muted.Value)
            : await ConnectDeviceAsync(device);

        device.Selected = true;

        // A connect attempt ends only in Active, Muted, Revoked, Busy or Error, so connected is
        // false exactly in the three failure states.
        var connected = device.State == DeviceState.Active || device.State == DeviceState.Muted;
        UpdateInternalDevice(device.Type, device.Uid, connected);

        return connected;
    }

    /// <summary>
    /// Selected is left unchanged here. The tuple's uid becomes 0 in every case, and its flag stays
    /// true when the disconnect fails.
    /// </summary>
    private async Task<bool> DeselectDeviceAsync(DeviceModel device)
    {
        device.State = await DisconnectDeviceAsync(device);

        var disconnected = device.State == DeviceState.None;
        UpdateInternalDevice(device.Type, 0, !disconnected);

        return disconnected;
    }

    private async Task<bool?> ToggleDeviceMutedAsync(DeviceModel device, bool? muted = null)
    {
        device.State = muted.HasValue
            ? await MuteUnmuteDeviceAsync(device, muted.Value)
            : await MuteUnmuteDeviceAsync(device);

        // Muted maps to true and Active to false; Error, or any other state, maps to null and is
        // reported as a failure.
        return device.State == DeviceState.Muted ? true
            : device.State == DeviceState.Active ? false
            : null;
    }

    /// <summary>
    /// Any type other than the three handled ones throws, and the enclosing SafeRunAsync reports
    /// the exception.
    /// </summary>
    private void UpdateInternalDevice(DeviceType type, uint deviceUid, bool connected)
    {
        switch (type)
        {
            case DeviceType.Camera:
                selectedCamera = (deviceUid, connected);
                break;
            case DeviceType.Microphone:
                selectedMicrophone = (deviceUid, connected);
                break;
            case DeviceType.Speaker:
                selectedSpeaker = (deviceUid, connected);
                break;
            default:
                throw new DeviceTypeNotSupportedException(type);
        }
    }

    /// <summary>
    /// Only the first matching tuple is reset, checked in the order camera, microphone, speaker. A
    /// uid of 0 with nothing selected matches the camera tuple and leaves it at (0, false).
    /// </summary>
    private void TryResetInternalDevice(uint deviceUid)
    {
        if (deviceUid == selectedCamera.DeviceUid) UpdateInternalDevice(DeviceType.Camera, 0, false);
        else if (deviceUid == selectedMicrophone.DeviceUid) UpdateInternalDevice(DeviceType.Microphone, 0, false);
        else if (deviceUid == selectedSpeaker.DeviceUid) UpdateInternalDevice(DeviceType.Speaker, 0, false);
    }

    private async Task<DeviceState> ConnectDeviceAsync(DeviceModel deviceModel)
    {
        MediaDevice device;
        try
        {
            // Only PulseDeviceSessionException is caught; a mapping failure or any other exception
            // goes to SafeRunAsync, which skips the save and all device events.
            device = deviceModel.ToDevice(mapper);
            await Task.Run(() => deviceManager.ConnectDevice(device)).ConfigureAwait(false);
            return DeviceState.Active;
        }
        catch (PulseDeviceSessionException e)
        {
            // As in the other connect and disconnect paths, a failure maps to Revoked first,
            // then Busy or Error. ReportDeviceFailureAsync accepts exactly these three states.
            return privacyService.IsDeviceAccessGranted(deviceModel.Type)
                ? e.Error == PulseErrorType.PULSE_ERROR_DEVICE_BUSY ? DeviceState.Busy : DeviceState.Error
                : DeviceState.Revoked;
        }
    }

    private async Task<DeviceState> ConnectDeviceAsync(DeviceModel deviceModel, bool muted)
    {
        MediaDevice device;
        try
        {
            device = deviceModel.ToDevice(mapper);
            await Task.Run(() =>
            {
                deviceManager.ConnectDevice(device);
                // Both calls share one try, so a session exception from the mute call is mapped to
                // a failure state even though ConnectDevice already succeeded.
                deviceManager.MuteDevice(device, muted);
            }).ConfigureAwait(false);

            return muted ? DeviceState.Muted : DeviceState.Active;
        }
        catch (PulseDeviceSessionException e)
        {
            // Same mapping as in the unmuted overload: Revoked when access is denied, otherwise
            // Busy for PULSE_ERROR_DEVICE_BUSY, otherwise Error.
            return privacyService.IsDeviceAccessGranted(deviceModel.Type)
                ? e.Error == PulseErrorType.PULSE_ERROR_DEVICE_BUSY ? DeviceState.Busy : DeviceState.Error
                : DeviceState.Revoked;
        }
    }

    private async Task<DeviceState> DisconnectDeviceAsync(DeviceModel deviceModel)
    {
        MediaDevice device;
        try
        {
            device = deviceModel.ToDevice(mapper);
            // Success always yields None, which DeselectDeviceAsync treats as disconnected.
            await Task.Run(() => deviceManager.DisconnectDevice(device)).ConfigureAwait(false);
            return DeviceState.None;
        }
        catch (PulseDeviceSessionException e)
        {
            return privacyService.IsDeviceAccessGranted(deviceModel.Type)
                ? e.Error == PulseErrorType.PULSE_ERROR_DEVICE_BUSY ? DeviceState.Busy : DeviceState.Error
                : DeviceState.Revoked;
        }
    }

    /// <summary>
    /// This path has no catch, so a session exception skips the save and the muted event, and
    /// ToggleDeviceMutedAsync reports it only through the error reporter.
    /// </summary>
    private async Task<DeviceState> MuteUnmuteDeviceAsync(DeviceModel deviceModel, bool muted)
    {
        var device = deviceModel.ToDevice(mapper);
        if (muted)
        {
            await Task.Run(() => deviceManager.MuteDevice(device, true)).ConfigureAwait(false);
            return DeviceState.Muted;
        }
        else
        {
            await Task.Run(() => deviceManager.MuteDevice(device, false)).ConfigureAwait(false);
            return DeviceState.Active;
        }
    }

    private async Task<DeviceState> MuteUnmuteDeviceAsync(DeviceModel deviceModel)
    {
        var device = deviceModel.ToDevice(mapper);
        // Uses the model's stored state, not the hardware, so the direction of the toggle depends
        // on what was last saved.
        if (deviceModel.IsActive())
        {
            await Task.Run(() => deviceManager.MuteDevice(device, true)).ConfigureAwait(false);
            return DeviceState.Muted;
        }
        else if (deviceModel.IsMuted())
        {
            await Task.Run(() => deviceManager.MuteDevice(device, false)).ConfigureAwait(false);
            return DeviceState.Active;
        }

        // A device that is neither active nor muted cannot be toggled, so it is marked Error and
        // reported as a fault.
        return DeviceState.Error;
    }

    private async Task ReportOrchestratingAsync()
    {
        if (Orchestrating is not null)
        {
            // The argument is true while the semaphore has no free slot. Inside SafeRunAsync, the
            // report after WaitAsync passes true and the one after Release passes false, unless
            // another waiter has already taken the slot.
            await Orchestrating.Invoke(new OrchestratingEventArgs(semaphore.CurrentCount == 0));
        }
    }

    private async Task ReportDevicesChangedAsync()
    {
        if (DevicesChanged is not null)
        {
            await DevicesChanged.Invoke(new DevicesChangedEventArgs());
        }
    }

    private async Task ReportDeviceConnectedAsync(DeviceModel device)
    {
        if (DeviceConnected is not null)
        {
            await DeviceConnected.Invoke(new DeviceConnectedEventArgs(device.Type, device.Uid));
        }
    }

    private async Task ReportDeviceMutedAsync(DeviceModel device, bool muted)
    {
        if (DeviceMuted is not null)
        {
            await DeviceMuted.Invoke(new DeviceMutedEventArgs(device.Type, device.Uid, muted));
        }
    }

    /// <summary>
    /// Active, Muted and None throw DeviceStateNotSupportedException, so callers must call this
    /// only after a failed operation.
    /// </summary>
    private Task ReportDeviceFailureAsync(DeviceModel device)
        => device.State switch
        {
            DeviceState.Revoked => ReportDeviceRevokedAsync(device.Type, device.Uid),
            DeviceState.Busy => ReportDeviceBusyAsync(device.Type, device.Uid),
            DeviceState.Error => ReportDeviceFaultedAsync(device.Type, device.Uid),
            _ => throw new DeviceStateNotSupportedException(device.State)
        };

    private async Task ReportDeviceRevokedAsync(DeviceType type, uint uid)
    {
        if (DeviceRevoked is not null)
        {
            await DeviceRevoked.Invoke(new DeviceRevokedEventArgs(type, uid));
        }
    }

    private async Task ReportDeviceBusyAsync(DeviceType type, uint uid)
    {
        if (DeviceBusy is not null)
        {
            await DeviceBusy.Invoke(new DeviceBusyEventArgs(type, uid));
        }
    }

    private async Task ReportDeviceFaultedAsync(DeviceType type, uint uid)
    {
        if (DeviceFaulted is not null)
        {
            await DeviceFaulted.Invoke(new DeviceFaultedEventArgs(type, uid));
        }
    }

    /// <summary>
    /// Every operation started through here runs one at a time, in the order each reached
    /// WaitAsync.
    /// </summary>
    private async Task SafeRunAsync(Func<Task> action)
    {
        try
        {
            // Wait until another operation is completed. Effectively queueing them in order of arrival.
            await semaphore.WaitAsync().ConfigureAwait(true);
            await ReportOrchestratingAsync();

            await action().ConfigureAwait(false);
        }
        catch (Exception e)
        {
            // General exceptions must be caught, otherwise the iteration crashes without being able to report errors.
            await errorReporter.ReportExceptionAsync(e).ConfigureAwait(false);
        }
        finally
        {
            // Release also runs when WaitAsync itself threw, for example after the semaphore was
            // disposed.
            semaphore.Release();
            // This second report lets subscribers see that the slot is free again.
            await ReportOrchestratingAsync();
        }
    }
}
