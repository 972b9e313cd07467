/*
 * Wraps the cause of an invalid SSO token link and quotes the link.
 */
namespace WinClient.Core.Exceptions;

public class InvalidSsoTokenLinkException : Exception
{
    public InvalidSsoTokenLinkException(string meetingLink, Exception ex) : base($"SsoTokenLink \"{meetingLink}\" is invalid.", ex) {}
}
