/*
 * Wraps the application's Entity Framework Core context, exposing sets for calls, conferences,
 * devices and settings. When changes are saved asynchronously, auditable entities get timestamps
 * from the injected date-time service. Model mapping comes from configuration classes found by
 * scanning this assembly. The change tracker is exposed so callers can check for pending edits or
 * discard them.
 */
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Services;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.Markups;
using Microsoft.EntityFrameworkCore;
using System.Reflection;

namespace WinClient.Infrastructure.Persistence;

public class ApplicationDbContext : DbContext, IApplicationDbContext
{
    /// <summary>
    /// Clock read by TrackEntities for every auditable entry that is added or modified.
    /// </summary>
    private readonly IDateTimeService dateTimeService;

    public ApplicationDbContext(DbContextOptions options, IDateTimeService dateTimeService)
        : base(options)
    {
        this.dateTimeService = dateTimeService;
    }

    public DbSet<Call> Calls { get; set; }
    public DbSet<AttendedCall> AttendedCalls { get; set; }
    public DbSet<MissedCall> MissedCalls { get; set; }

    public DbSet<Conference> Conferences { get; set; }
    public DbSet<MultiPointConference> MultiPointConferences { get; set; }
    public DbSet<PointToPointConference> PointToPointConferences { get; set; }

    public DbSet<Device> Devices { get; set; }
    public DbSet<CameraDevice> CameraDevices { get; set; }
    public DbSet<MicrophoneDevice> MicrophoneDevices { get; set; }
    public DbSet<SpeakerDevice> SpeakerDevices { get; set; }

    public DbSet<Setting> Settings { get; set; }
    public DbSet<SecureSetting> SecureSettings { get; set; }

    public bool HasChanges()
    {
        return ChangeTracker.HasChanges();
    }

    public void ClearChanges()
    {
        // Detaches every tracked entity, so pending edits are dropped and the database is not
        // touched.
        ChangeTracker.Clear();
    }

    public override async Task<int> SaveChangesAsync(CancellationToken cancellationToken = default)
    {
        cancellationToken.ThrowIfCancellationRequested();

        // Stamping must run before the base save, while entries still report Added or Modified;
        // after the save they become Unchanged and the timestamps would not be written.
        TrackEntities();

        return await base
            .SaveChangesAsync(cancellationToken)
            .ConfigureAwait(false);
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);
        // Picks up every entity configuration class in this assembly, so a new mapping needs no
        // registration here.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(ApplicationDbContext).Assembly);
    }

    private void TrackEntities()
    {
        // Only entries that implement IAmAuditable are visited, and Deleted and Unchanged entries
        // are left as they are. An added entity gets only CreatedAt and a modified one only
        // LastModifiedAt.
        foreach (var entry in ChangeTracker.Entries<IAmAuditable>())
        {
            switch (entry.State)
            {
                case EntityState.Modified:
                    entry.Entity.LastModifiedAt = dateTimeService.Now;
                    break;

                case EntityState.Added:
                    entry.Entity.CreatedAt = dateTimeService.Now;
                    break;
            }
        }
    }
}
