/*
 * Lists the entity sets for calls, conferences, devices and settings, a generic Set for any other
 * entity class, and the calls that check, drop or save pending edits.
 */
using Microsoft.EntityFrameworkCore;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;

namespace WinClient.Core.Contracts;

/// <summary>
/// The application's store as the repositories and seeders see it.
/// </summary>
public interface IApplicationDbContext
{
    DbSet<Call> Calls { get; set; }
    DbSet<AttendedCall> AttendedCalls { get; set; }
    DbSet<MissedCall> MissedCalls { get; set; }

    DbSet<Conference> Conferences { get; set; }
    DbSet<MultiPointConference> MultiPointConferences { get; set; }
    DbSet<PointToPointConference> PointToPointConferences { get; set; }

    DbSet<Device> Devices { get; set; }
    DbSet<CameraDevice> CameraDevices { get; set; }
    DbSet<MicrophoneDevice> MicrophoneDevices { get; set; }
    DbSet<SpeakerDevice> SpeakerDevices { get; set; }

    DbSet<Setting> Settings { get; set; }
    DbSet<SecureSetting> SecureSettings { get; set; }

    DbSet<TEntity> Set<TEntity>() where TEntity : class;

    /// <summary>
    /// Lets a caller see whether tracked edits are pending; ClearChanges discards them, and
    /// SaveChangesAsync writes them and returns the count it reports.
    /// </summary>
    bool HasChanges();

    void ClearChanges();

    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
}
