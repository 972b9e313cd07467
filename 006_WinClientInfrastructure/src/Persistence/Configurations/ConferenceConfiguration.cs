using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;

namespace WinClient.Infrastructure.Persistence.Configurations;

/// <summary>
/// Both conference kinds share the Conferences table, told apart by the Type column; the video
/// address is stored in the conference's own row (Alias, Server).
/// </summary>
public class ConferenceConfiguration : IEntityTypeConfiguration<Conference>
{
    public void Configure(EntityTypeBuilder<Conference> builder)
    {
        builder.HasDiscriminator<string>("Type")
            .HasValue<PointToPointConference>(nameof(ConferenceType.PointToPoint))
            .HasValue<MultiPointConference>(nameof(ConferenceType.MultiPoint));

        builder.Property(c => c.Name).IsRequired();
        builder.Property(c => c.Description).IsRequired();

        builder.OwnsOne(c => c.Address, address =>
        {
            address.Property(a => a.Alias).HasColumnName(nameof(VideoAddress.Alias)).HasMaxLength(50).IsRequired();
            address.Property(a => a.Server).HasColumnName(nameof(VideoAddress.Server)).HasMaxLength(50).IsRequired();
        });
        builder.Navigation(c => c.Address).IsRequired();
    }
}
