/*
 * NotImplementedException subtype for a notification whose argument has no handler; the message
 * quotes the argument.
 */
namespace WinClient.Core.Exceptions;

public class NotificationNotImplementedException : NotImplementedException
{
    public NotificationNotImplementedException(string argument) : base($"Notification with argument \"{argument}\" is not implemented.") {}
}
