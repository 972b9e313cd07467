/*
 * Wraps the app notification manager and raises an asynchronous event whose handlers get
 * activation arguments as a string dictionary and return a bool.
 */
using Microsoft.Windows.AppNotifications;

namespace WinClient.Presentation.Managers;

public interface INotificationManager
{
  event NotificationDispatchedEventHandler? NotificationDispatched;

  AppNotificationManager Default { get; }

  void PerformNotification(AppNotificationActivatedEventArgs args);
}

public delegate Task<bool> NotificationDispatchedEventHandler(IDictionary<string, string> notificationActivatedArgs);
