/*
 * Carries the numeric conference id that a missed call refers to.
 */
namespace WinClient.Core.Messages;

public class MissedCallMessage(long conferenceId)
{
    public long ConferenceId { get; } = conferenceId;
}
