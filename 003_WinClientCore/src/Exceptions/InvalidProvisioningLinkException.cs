/*
 * Wraps the cause of an invalid provisioning link and quotes the link text.
 */
namespace WinClient.Core.Exceptions;

public class InvalidProvisioningLinkException : Exception
{
    public InvalidProvisioningLinkException(string provisioningLink, Exception ex) : base($"ProvisioningLink \"{provisioningLink}\" is invalid.", ex) {}
}
