/*
 * Immutable message pairing a conference id with a starred flag, both fixed at construction.
 */
namespace WinClient.Core.Messages;

public class StarredUnStarredMessage
{
    public StarredUnStarredMessage(long conferenceId, bool starred)
    {
        this.ConferenceId = conferenceId;
        this.Starred = starred;
    }

    public long ConferenceId { get; }
    public bool Starred { get; }
}
