/*
 * Supplies the current time as UTC rather than local time.
 */
using WinClient.Core.Contracts.Services;

namespace WinClient.Infrastructure.Services;

public class DateTimeService : IDateTimeService
{
    public DateTime Now => DateTime.UtcNow;
}
