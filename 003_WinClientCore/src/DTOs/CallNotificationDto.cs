/*
 * Immutable call notification with an optional caller name and alias and the call time.
 * ToVideoAddress converts it through whatever VideoAddress map the given IMapper holds.
 */
using AutoMapper;
using WinClient.Domain.ValueObjects;

namespace WinClient.Core.DTOs;

public class CallNotificationDto
{
    public CallNotificationDto(string? callerName, string? callerAlias, DateTime calledAt)
    {
        CallerName = callerName;
        CallerAlias = callerAlias;
        CalledAt = calledAt;
    }
    
    public string? CallerName { get; }
    public string? CallerAlias { get; }
    public DateTime CalledAt { get; }

    public VideoAddress ToVideoAddress(IMapper mapper)
    {
        return mapper.Map<VideoAddress>(this);
    }
}
