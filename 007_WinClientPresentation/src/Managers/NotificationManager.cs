using Microsoft.Windows.AppNotifications;
using WinClient.Core.Contracts;
using WinClient.Core.Exceptions;

namespace WinClient.Presentation.Managers;

/// <inheritdoc cref="INotificationManager"/>
public class NotificationManager : INotificationManager
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NotificationManager"/> class.
    /// </summary>
    public NotificationManager()
    {
        Initialize();
    }

    /// <inheritdoc/>
    public event NotificationDispatchedEventHandler? NotificationDispatched;

    /// <inheritdoc/>
    public AppNotificationManager Default => AppNotificationManager.Default;

    /// <inheritdoc/>
    public void PerformNotification(AppNotificationActivatedEventArgs args)
    {
        OnNotificationInvoked(null, args);
    }

    /// <summary>
    /// Performs the necessary initialization steps.
    /// </summary>
    /// <remarks>
    /// The <see cref="AppNotificationManager.Register"/> method should be invoked before a
    /// notification is displayed, preferably as early as possible. <c>Microsoft Docs</c>
    /// mention the use of <c>App.xaml.cs</c> but this is not advisable - the <c>WinUIEx</c>
    /// and/or <c>LifeCycle</c> libraries should be used to register the notification activation
    /// handler and still based in <c>App.xaml.cs</c>.
    /// <para>
    /// Using <c>App.xaml.cs</c> means that the processes of the XAML startup and notification
    /// invocation will be executed separately, and not only will the notification invocation
    /// require the user to <c>Switch focus</c> when notifications are selected, but also the
    /// service provider will only be lazy activated.
    /// </para>
    /// </remarks>
    /// <seealso href="https://learn.microsoft.com/en-us/windows/apps/develop/notifications/app-notifications/app-notifications-in-app-sdk"/>
    /// <seealso href="https://github.com/dotMorten/WinUIEx"/>
    /// <seealso href="https://github.com/microsoft/WindowsAppSDK-Samples/blob/main/Samples/WindowsLifecycleAPIs/csharp/MainWindow.xaml.cs"/>
    private void Initialize()
    {
        // To ensure all Notification handling happens in this process instance, register for
        // NotificationInvoked before calling Register(). Without this a new process will be
        // launched to handle the notification.
        this.Default.NotificationInvoked += OnNotificationInvoked;
        // Register comes after the handler is attached; swapping the two would send activations to
        // a new process.
        this.Default.Register();
    }

    /// <summary>
    /// This is async void because it is an event handler, so the exception thrown below cannot be
    /// caught by the caller and escapes to the dispatcher.
    /// </summary>
    private async void OnNotificationInvoked(
        AppNotificationManager? sender,
        AppNotificationActivatedEventArgs args)
    {
        // This throws NullReferenceException if nothing has subscribed to NotificationDispatched.
        // With several subscribers, only the last one's result is awaited.
        var handled = await this.NotificationDispatched!(args.Arguments).ConfigureAwait(false);
        if (!handled)
        {
            throw new NotificationNotImplementedException(args.Argument);
        }
    }
}
