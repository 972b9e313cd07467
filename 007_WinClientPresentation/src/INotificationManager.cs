/*
 * Declares a wrapper around the platform AppNotificationManager whose subscribers receive
 * activation arguments as string pairs and answer asynchronously with a bool.
 */
using Microsoft.Windows.AppNotifications;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WinClient.Presentation;

public delegate Task<bool> NotificationDispatchedEventHandler(IDictionary<string, string> notificationActivatedArgs);

public interface INotificationManager
{
    event NotificationDispatchedEventHandler NotificationDispatched;

    AppNotificationManager Default { get; }

    void PerformNotification(AppNotificationActivatedEventArgs args);
}
