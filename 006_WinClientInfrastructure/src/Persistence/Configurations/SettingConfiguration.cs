/*
 * Maps Setting and SecureSetting the same way, through one Configure overload per entity type.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using WinClient.Domain.Entities;

namespace WinClient.Infrastructure.Persistence.Configurations;

/// <summary>
/// Settings and SecureSettings are key/value tables keyed by Key.
/// </summary>
public class SettingConfiguration : IEntityTypeConfiguration<Setting>, IEntityTypeConfiguration<SecureSetting>
{
    public void Configure(EntityTypeBuilder<Setting> builder)
    {
        // Key is the primary key, so each key holds at most one row, and Value may not be null.
        builder.HasKey(s => s.Key);
        builder.Property(s => s.Value).IsRequired();
    }

    public void Configure(EntityTypeBuilder<SecureSetting> builder)
    {
        builder.HasKey(s => s.Key);
        builder.Property(s => s.Value).IsRequired();
    }
}
