/*
 * Sends app notification activations to the NotificationDispatched handler. The constructor
 * subscribes before registering with the system manager. PerformNotification feeds an activation
 * through the same handler with a null sender.
 */
using Microsoft.Windows.AppNotifications;
using System.ComponentModel.DataAnnotations;

namespace WinClient.Presentation;

public class NotificationManager : INotificationManager
{
    public AppNotificationManager Default => AppNotificationManager.Default;

    public event NotificationDispatchedEventHandler NotificationDispatched;

    public NotificationManager()
    {
        Initialize();
    }

    public void PerformNotification(AppNotificationActivatedEventArgs args)
    {
        OnNotificationInvoked(null, args);
    }

    private void Initialize()
    {
        Default.NotificationInvoked += OnNotificationInvoked;
        Default.Register();
    }

    private async void OnNotificationInvoked(AppNotificationManager sender, AppNotificationActivatedEventArgs args)
    {
        // A false result throws, but from an async void method, so the exception never reaches
        // PerformNotification's caller.
        if (!await NotificationDispatched(args.Arguments).ConfigureAwait(false))
            throw new Core.Exceptions.NotificationNotImplementedException(args.Argument);
    }
}
