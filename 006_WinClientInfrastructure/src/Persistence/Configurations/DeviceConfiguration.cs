using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.Enums;

namespace WinClient.Infrastructure.Persistence.Configurations;

/// <summary>
/// Cameras, microphones and speakers share the Devices table, told apart by the Type column; a
/// device Uid is unique across all kinds.
/// </summary>
public class DeviceConfiguration : IEntityTypeConfiguration<Device>
{
    public void Configure(EntityTypeBuilder<Device> builder)
    {
        builder.HasDiscriminator<string>("Type")
            .HasValue<CameraDevice>(nameof(DeviceType.Camera))
            .HasValue<MicrophoneDevice>(nameof(DeviceType.Microphone))
            .HasValue<SpeakerDevice>(nameof(DeviceType.Speaker));

        builder.Property(d => d.Name).IsRequired();
        builder.Property(d => d.State).HasConversion<string>();

        builder.HasIndex(d => d.Uid).IsUnique();
    }
}
