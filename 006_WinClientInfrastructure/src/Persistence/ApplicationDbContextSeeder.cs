/*
 * Fills an empty database with first-run data: a fixed set of default settings plus the camera,
 * microphone and speaker devices the device manager currently reports. Each table is seeded only
 * when it has no rows, so running the seeder again leaves existing data untouched. All additions
 * are tracked first and written in one save at the end.
 */
using Microsoft.EntityFrameworkCore;
using Quabelix.PulseSharp.Api;
using WinClient.Core.Contracts;
using WinClient.Domain.Entities;
using WinClient.Domain.Enums;

namespace WinClient.Infrastructure.Persistence;

public class ApplicationDbContextSeeder
{
    private readonly IApplicationDbContext dbContext;
    private readonly PulseDeviceManager deviceManager;

    /// <summary>
    /// Default settings keyed by name. Values are stored as text through ToString, so true becomes
    /// "True", and enum values are stored by their names.
    /// </summary>
    private readonly IDictionary<string, object> defaultSettings = new Dictionary<string, object>
    {
        /* General */
        { "AutoStart", true },

        /* Video */
        { "VideoQuality", VideoQuality.Medium.ToString() },

        /* Application */
        { "ApplicationName", "Quabelix" },

        /* EULA */
        { "ShowEula", true },

        /* Account */
        { "UserName", string.Empty },
        { "PasswordHash", string.Empty },

        /* Connection */
        { "Host", string.Empty },
        { "Alias", string.Empty },
        { "ServerName", string.Empty },

        /* Attendee */
        { "DisplayName", string.Empty },
        { "MediaOption", MediaOption.Video.ToString() },
        { "CameraMuted", false },
        { "MicrophoneMuted", false },
        { "SearchTipDismissed", false },

        /* Feature flags */
        { "EnableSmoothNavigation", false },
        { "EnableDirectMedia", false },
        { "AllowUnregisteredMode", false },
        { "EnableDualScreen", false },
        { "AllowInsecureConnections", false },
        { "EnableCrashDumpsCollecting", false }
    };

    public ApplicationDbContextSeeder(IApplicationDbContext dbContext, PulseDeviceManager deviceManager)
    {
        this.dbContext = dbContext;
        this.deviceManager = deviceManager;
    }

    public async Task SeedAsync()
    {
        // Each Any() is its own query and the checks are independent. A database that already has
        // settings but no cameras still gets its cameras seeded.
        if (dbContext.Settings.Any() is false)
        {
            await PersistAsync(dbContext.Settings).ConfigureAwait(false);
        }

        if (dbContext.CameraDevices.Any() is false)
        {
            await PersistAsync(dbContext.CameraDevices).ConfigureAwait(false);
        }

        if (dbContext.MicrophoneDevices.Any() is false)
        {
            await PersistAsync(dbContext.MicrophoneDevices).ConfigureAwait(false);
        }

        if (dbContext.SpeakerDevices.Any() is false)
        {
            await PersistAsync(dbContext.SpeakerDevices).ConfigureAwait(false);
        }

        // One save writes every pending addition together. If it throws, the tracked entities are
        // still pending in the context.
        await dbContext.SaveChangesAsync().ConfigureAwait(false);
    }

    private async Task PersistAsync(DbSet<Setting> settings)
    {
        var collection = new List<Setting>();

        foreach (var item in defaultSettings)
        {
            var setting = new Setting
            {
                Key = item.Key,
                Value = item.Value.ToString()
            };

            collection.Add(setting);
        }

        // AddRangeAsync only starts tracking the entities as Added; nothing reaches the database
        // until SeedAsync saves.
        await settings.AddRangeAsync(collection).ConfigureAwait(false);
    }

    private async Task PersistAsync(DbSet<CameraDevice> cameraDevices)
    {
        var collection = new List<CameraDevice>();

        // Each camera present at seeding time becomes a row, marked Selected when it is the system
        // default. With no cameras the table stays empty, and Any() is still false on the next
        // run, so seeding is tried again.
        foreach (var cameraDevice in deviceManager.Cameras)
        {
            var cameraDeviceEntity = new CameraDevice
            {
                Uid = cameraDevice.Uid,
                Name = cameraDevice.Name,
                Selected = cameraDevice.IsDefault
            };

            collection.Add(cameraDeviceEntity);
        }

        await cameraDevices.AddRangeAsync(collection).ConfigureAwait(false);
    }

    private async Task PersistAsync(DbSet<MicrophoneDevice> microphoneDevices)
    {
        var collection = new List<MicrophoneDevice>();

        // Same pattern as cameras: one row per microphone, with the system default marked
        // Selected.
        foreach (var microphoneDevice in deviceManager.Microphones)
        {
            var microphoneDeviceEntity = new MicrophoneDevice
            {
                Uid = microphoneDevice.Uid,
                Name = microphoneDevice.Name,
                Selected = microphoneDevice.IsDefault
            };

            collection.Add(microphoneDeviceEntity);
        }

        await microphoneDevices.AddRangeAsync(collection).ConfigureAwait(false);
    }

    private async Task PersistAsync(DbSet<SpeakerDevice> speakerDevices)
    {
        var collection = new List<SpeakerDevice>();

        // Same pattern again for speakers, with the default output device marked Selected.
        foreach (var speakerDevice in deviceManager.Speakers)
        {
            var speakerDeviceEntity = new SpeakerDevice
            {
                Uid = speakerDevice.Uid,
                Name = speakerDevice.Name,
                Selected = speakerDevice.IsDefault
            };

            collection.Add(speakerDeviceEntity);
        }

        await speakerDevices.AddRangeAsync(collection).ConfigureAwait(false);
    }
}
