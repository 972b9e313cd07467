/*
 * Reads camera, microphone and speaker rows from the database as DeviceModel objects and syncs
 * those tables from the device manager's current lists. Each list query orders rows newest
 * LastModifiedAt first. The Available and Selected lookups are built on those lists, so "first" in
 * any fallback means the most recently modified device. RefreshDevices only edits the tracked sets
 * and calls no save itself.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Quabelix.PulseSharp.Api;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;

namespace WinClient.Infrastructure.Repositories
{
    public class DeviceRepository(IApplicationDbContext dbContext, PulseDeviceManager deviceManager, IMapper mapper) : Repository<Device>(dbContext), IDeviceRepository
    {
        private readonly PulseDeviceManager deviceManager = deviceManager;
        private readonly IMapper mapper = mapper;

        /// <summary>
        /// Looks up a single stored device of any kind by Uid. A missing row gives null instead of
        /// an exception.
        /// </summary>
        public async Task<DeviceModel?> GetDeviceAsync(uint uid)
        {
            var device = await GetAsync(c => c.Uid == uid).ConfigureAwait(false);
            return device != null ? new DeviceModel(device) : null;
        }

        public async Task< IList<DeviceModel>> GetCamerasAsync()
        {
            // Sorting happens before projection, so the returned list keeps newest-first order.
            // The Available and Selected lookups below depend on that order.
            return await Context.CameraDevices.OrderByDescending(c => c.LastModifiedAt).Select(c => new DeviceModel(c)).ToListAsync().ConfigureAwait(false);
        }
        
        public async Task<IList<DeviceModel>> GetMicrophonesAsync()
        {
            return await Context.MicrophoneDevices.OrderByDescending(c => c.LastModifiedAt).Select(c => new DeviceModel(c)).ToListAsync().ConfigureAwait(false);
        }

        public async Task<IList<DeviceModel>> GetSpeakersAsync()
        {
            return await Context.SpeakerDevices.OrderByDescending(c => c.LastModifiedAt).Select(c => new DeviceModel(c)).ToListAsync().ConfigureAwait(false);
        }

        public async Task<DeviceModel?> GetAvailableCameraAsync()
        {
            var cameras = await GetCamerasAsync().ConfigureAwait(false);
            // Fallback order is Selected, then Default, then newest. For example, if no camera is
            // Selected and camera B is Default, B is returned; if neither flag is set anywhere,
            // the most recently modified camera is returned. The result is null only when the
            // table is empty.
            return cameras.FirstOrDefault(c => c.Selected) ?? cameras.FirstOrDefault(c => c.Default) ?? cameras.FirstOrDefault();
        }
        public async Task<DeviceModel?> GetSelectedCameraAsync()
        {
            // Unlike GetAvailableCameraAsync, there is no fallback here. The result is null
            // whenever no camera is flagged Selected, even if one is Default.
            return (await GetCamerasAsync().ConfigureAwait(false)).FirstOrDefault(c => c.Selected);
        }

        public async Task<DeviceModel?> GetAvailableMicrophoneAsync()
        {
            var mics = await GetMicrophonesAsync().ConfigureAwait(false);
            // Uses the same Selected, Default, then newest fallback as the camera lookup.
            return mics.FirstOrDefault(c => c.Selected) ?? mics.FirstOrDefault(c => c.Default) ?? mics.FirstOrDefault();
        }
        public async Task<DeviceModel?> GetSelectedMicrophoneAsync()
        {
            return (await GetMicrophonesAsync().ConfigureAwait(false)).FirstOrDefault(c => c.Selected);
        }

        public async Task<DeviceModel?> GetAvailableSpeakerAsync()
        {
            var speakers = await GetSpeakersAsync().ConfigureAwait(false);
            // Uses the same Selected, Default, then newest fallback as the camera lookup.
            return speakers.FirstOrDefault(c => c.Selected) ?? speakers.FirstOrDefault(c => c.Default) ?? speakers.FirstOrDefault();
        }
        public async Task<DeviceModel?> GetSelectedSpeakerAsync()
        {
            return (await GetSpeakersAsync().ConfigureAwait(false)).FirstOrDefault(c => c.Selected);
        }

        public void RefreshDevices()
        {            
            // The device manager's cameras are mapped to CameraDevice entities through the
            // injected mapper before being applied to the table.
            var cameras = deviceManager.Cameras.Select(c => c.ToDevice<CameraDevice>(mapper)).ToList();
            Context.CameraDevices.UpdateDbCollection(cameras, c => c.Uid);
            // Applies the same list to the table a second time, this time keyed by Name instead of
            // Uid.
            Context.CameraDevices.UpdateDbCollection(cameras, c => c.Name);
            var mics = deviceManager.Microphones.Select(c => c.ToDevice<MicrophoneDevice>(mapper)).ToList();
            // Microphones follow the same two passes, first keyed by Uid and then by Name.
            Context.MicrophoneDevices.UpdateDbCollection(mics, c => c.Uid);
            Context.MicrophoneDevices.UpdateDbCollection(mics, c => c.Name);
            var speakers = deviceManager.Speakers.Select(c => c.ToDevice<SpeakerDevice>(mapper)).ToList();
            // Speakers follow the same two passes, first keyed by Uid and then by Name.
            Context.SpeakerDevices.UpdateDbCollection(speakers, c => c.Uid);
            Context.SpeakerDevices.UpdateDbCollection(speakers, c => c.Name);         
        }
    }
}
