/*
 * Shows Windows app notifications through an injected manager and routes their activations to
 * per-scenario handlers. The constructor maps each notification's scenario id to its activation
 * handler and subscribes to the manager's dispatch event, which parses the scenario id from the
 * activation arguments and awaits the matching handler. LaunchAsync shows a toast and stores its
 * id. DismissAsync removes that toast and shows the payload again in notification center only.
 * Unregister, also run by the finalizer, unregisters the manager and detaches the event.
 */
using Microsoft.Windows.AppNotifications;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Services;
using WinClient.Presentation.Managers;
using WinClient.Domain.Constants;

namespace WinClient.Presentation.Services;

public class NotificationService : INotificationService
{
    private readonly INotificationManager notificationManager;

    private readonly IDictionary<int, Func<IDictionary<string, string>, Task>> notificationAsyncHandlers;

    private uint activeNotificationId;

    public NotificationService(INotificationManager notificationManager, IEnumerable<INotification> notifications)
    {
        // ToDictionary throws ArgumentException if two notifications share a ScenarioId, so each
        // scenario can have only one handler.
        this.notificationAsyncHandlers = notifications.ToDictionary(n => n.ScenarioId, n => new Func<IDictionary<string, string>, Task>(n.HandleActivationAsync));
        this.notificationManager = notificationManager;
        this.notificationManager.NotificationDispatched += OnNotificationDispatchedAsync;
    }

    ~NotificationService()
    {
        Unregister();
    }

    public Task<bool> LaunchAsync(string payload)
    {
        this.activeNotificationId = this.Show(payload, false);
        // A zero id counts as not shown, so the result is false.
        return Task.FromResult(this.activeNotificationId != 0);
    }

    public async Task<bool> DismissAsync(string payload)
    {
        // If no listed notification has the stored id, nothing is reshown and the result is false.
        // This covers a toast the user already cleared and a launch that never ran.
        var activeNotification = (await this.notificationManager.Default.GetAllAsync())?.SingleOrDefault(n => n.Id == activeNotificationId);
        if (activeNotification != null)
        {
            await this.notificationManager.Default.RemoveByIdAsync(activeNotification.Id);
            // SuppressDisplay is true here, so the payload goes to notification center without a
            // popup.
            return this.Show(payload, true) != 0;
        }
        else
        {
            return false;
        }
    }

    public void Unregister()
    {
        this.notificationManager.Default.Unregister();
        this.notificationManager.NotificationDispatched -= OnNotificationDispatchedAsync;
    }

    private async Task<bool> OnNotificationDispatchedAsync(IDictionary<string, string> notificationActivatedArgs)
    {
        // The indexer throws if the scenario id key is missing. A non-numeric or unmapped id
        // yields false.
        if (int.TryParse(notificationActivatedArgs[NotificationFields.ScenarioId], out var scenarioId))
        {
            if (notificationAsyncHandlers.TryGetValue(scenarioId, out var value))
            {
                await value(notificationActivatedArgs).ConfigureAwait(continueOnCapturedContext: false);
                return true;
            }
            return false;
        }
        return false;
    }

    private uint Show(string payload, bool notificationCenterOnly)
    {
        var notification = new AppNotification(payload)
        {
            SuppressDisplay = notificationCenterOnly,
            ExpiresOnReboot = true
        };
        this.notificationManager.Default.Show(notification);

        return notification.Id;
    }
}
