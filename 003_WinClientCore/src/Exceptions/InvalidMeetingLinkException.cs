/*
 * Wraps the cause of an invalid meeting link and quotes the link.
 */
namespace WinClient.Core.Exceptions;

public class InvalidMeetingLinkException : Exception
{
    public InvalidMeetingLinkException(string meetingLink, Exception ex) : base($"MeetingLink \"{meetingLink}\" is invalid.", ex) {}
}
