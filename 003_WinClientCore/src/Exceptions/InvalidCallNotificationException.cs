/*
 * Wraps the cause of an invalid call notification and names its sender.
 */
namespace WinClient.Core.Exceptions;

public class InvalidCallNotificationException : Exception
{
    public InvalidCallNotificationException(string name, Exception ex) : base($"CallNotification from \"{name}\" is invalid.", ex) {}
}
