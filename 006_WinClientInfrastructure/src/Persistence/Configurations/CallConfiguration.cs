using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.Enums;

namespace WinClient.Infrastructure.Persistence.Configurations;

/// <summary>
/// Attended and missed calls share the Calls table, told apart by the Type column; deleting a
/// conference deletes its calls.
/// </summary>
public class CallConfiguration : IEntityTypeConfiguration<Call>
{
    public void Configure(EntityTypeBuilder<Call> builder)
    {
        builder.HasDiscriminator<string>("Type")
            .HasValue<AttendedCall>(nameof(CallType.Attended))
            .HasValue<MissedCall>(nameof(CallType.Missed));

        builder.Property(c => c.Name).IsRequired();

        builder.HasOne(c => c.Conference)
            .WithMany(c => c.Calls)
            .HasForeignKey(c => c.ConferenceId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
