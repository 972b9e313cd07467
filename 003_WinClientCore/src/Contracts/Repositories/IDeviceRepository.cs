/*
 * Device storage contract that returns DeviceModel views of cameras, microphones and speakers. For
 * each kind it gives a full list and separate "available" and "selected" getters, plus a lookup by
 * uint id. RefreshDevices is synchronous and returns nothing.
 */
using WinClient.Core.Models;
using WinClient.Domain.Entities.Base;

namespace WinClient.Core.Contracts.Repositories;

public interface IDeviceRepository : IRepository<Device>
{
    Task<DeviceModel> GetDeviceAsync(uint uid);

    Task<IList<DeviceModel>> GetCamerasAsync();

    Task<IList<DeviceModel>> GetMicrophonesAsync();

    Task<IList<DeviceModel>> GetSpeakersAsync();

    Task<DeviceModel> GetAvailableCameraAsync();

    Task<DeviceModel> GetSelectedCameraAsync();

    Task<DeviceModel> GetAvailableMicrophoneAsync();

    Task<DeviceModel> GetSelectedMicrophoneAsync();

    Task<DeviceModel> GetAvailableSpeakerAsync();

    Task<DeviceModel> GetSelectedSpeakerAsync();

    void RefreshDevices();
}
