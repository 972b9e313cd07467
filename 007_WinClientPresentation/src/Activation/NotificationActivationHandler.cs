/*
 * Handles activations that come from an app notification. The notification arguments are read from
 * the current AppInstance and passed to the notification manager, and then the splash screen is
 * hidden.
 */
using Microsoft.Windows.AppLifecycle;
using Quabelix.Logging;
using Windows.ApplicationModel.Activation;
using WinClient.Presentation.Managers;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Core.Contracts.Visuals;
using Microsoft.Windows.AppNotifications;
using LaunchActivatedEventArgs = Microsoft.UI.Xaml.LaunchActivatedEventArgs;

namespace WinClient.Presentation.Activation;

public class NotificationActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly INotificationManager notificationManager;
    private readonly ISplashService splashService;

    public NotificationActivationHandler(
        INotificationManager notificationManager,
        ISplashService splashService,
        ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.notificationManager = notificationManager;
        this.splashService = splashService;
    }

    public override bool Deferred => true;

    protected override bool CanHandleInternal(LaunchActivatedEventArgs args)
    {
        // Only the AppNotification activation kind passes, which is what makes the cast in
        // HandleInternalAsync hold.
        return AppInstance.GetCurrent().KindOf(ExtendedActivationKind.AppNotification);
    }

    protected override async Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {
        AppActivationArguments activationArgs = AppInstance.GetCurrent().GetActivatedEventArgs();
        AppNotificationActivatedEventArgs activatedArgs = (AppNotificationActivatedEventArgs)activationArgs.Data;

        // The notification is passed on before the splash is hidden; the incoming args parameter
        // is not used.
        notificationManager.PerformNotification(activatedArgs);

        await splashService.HideAsync().ConfigureAwait(false);

        return true;
    }
}
