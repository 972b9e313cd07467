/*
 * Observable wrapper over a Device. Each settable property reads from the wrapped device and
 * writes straight back to it, so the device stays the only store of state. Type is derived from
 * the device's runtime class. IsActive, IsMuted and GetToggledState test or flip the mute state.
 * ToDevice hands the whole model to an AutoMapper map that produces a MediaDevice.
 */
using AutoMapper;
using CommunityToolkit.Mvvm.ComponentModel;
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.Enums;

namespace WinClient.Core.Models;

public class DeviceModel(Device device) : ObservableObject
{
    public uint Uid
    {
        get => device.Uid;
        // SetProperty compares the old and new values first. Only when they differ does it write
        // to the device through the callback and raise the change notifications. The other setters
        // follow the same pattern.
        set => SetProperty(device.Uid, value, device, (c, u) => c.Uid = u);
    }

    public string Name
    {
        get => device.Name;
        set => SetProperty(device.Name, value, device, (c, n) => c.Name = n);
    }

    public DeviceState State
    {
        get => device.State;
        set => SetProperty(device.State, value, device, (c, s) => c.State = s);
    }

    public bool Selected
    {
        get => device.Selected;
        set => SetProperty(device.Selected, value, device, (c, s) => c.Selected = s);
    }

    public bool Default
    {
        get => device.Default;
        set => SetProperty(device.Default, value, device, (c, s) => c.Default = s);
    }

    /// <summary>
    /// This is recomputed on every read. A device that is not a camera, microphone or speaker makes
    /// the getter throw.
    /// </summary>
    public DeviceType Type => GetDeviceType();

    public MediaDevice ToDevice(IMapper mapper) => mapper.Map<MediaDevice>(this);

    /// <summary>
    /// Only the Active state counts as active; Muted and any other state do not.
    /// </summary>
    public bool IsActive() => State == DeviceState.Active;

    public bool IsMuted() => State == DeviceState.Muted;

    /// <summary>
    /// Flips only between Active and Muted; any other state yields None rather than a toggled value.
    /// </summary>
    public DeviceState GetToggledState() =>
        State switch
        {
            DeviceState.Active => DeviceState.Muted,
            DeviceState.Muted => DeviceState.Active,
            _ => DeviceState.None
        };

    private DeviceType GetDeviceType() =>
        device switch
        {
            CameraDevice => DeviceType.Camera,
            MicrophoneDevice => DeviceType.Microphone,
            SpeakerDevice => DeviceType.Speaker,
            _ => throw new NotImplementedException(device.GetType().Name)
        };
}
