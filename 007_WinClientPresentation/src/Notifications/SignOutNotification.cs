/*
 * Shows a toast telling the user that sign-in was not completed, and on activation brings the main
 * window forward.
 */
using CommunityToolkit.WinUI;
using Microsoft.UI.Dispatching;
using Microsoft.Windows.AppNotifications.Builder;
using WinClient.Core.Contracts;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Domain.Constants;

namespace WinClient.Presentation.Notifications;

/// <inheritdoc cref="INotification"/>
public class SignOutNotification(IAppResolver appResolver) : INotification
{
    private readonly IAppResolver appResolver = appResolver;

    /// <inheritdoc/>
    public int ScenarioId => 3;

    /// <inheritdoc/>
    public string BuildPayload(object argument)
    {
        var continueSignInText = "Registration_SignInNotCompleted".GetLocalized();
        var buttonText = "CTA_SignIn".GetLocalized();

        // The body click carries Action ToastClick and the ScenarioId, but the button carries only
        // the ScenarioId, so its activation has no Action entry.
        return new AppNotificationBuilder()
            .AddArgument(NotificationFields.Action, NotificationFields.ToastClick)
            .AddArgument(NotificationFields.ScenarioId, $"{ScenarioId}")
            .AddText(continueSignInText)
            .AddButton(new AppNotificationButton(buttonText)
                .AddArgument(NotificationFields.ScenarioId, $"{ScenarioId}")
                .SetButtonStyle(AppNotificationButtonStyle.Success))
            .BuildNotification().Payload;
    }

    /// <inheritdoc/>
    public async Task HandleActivationAsync(IDictionary<string, string> arguments)
    {
        // The arguments are not read: every activation of this toast just awaits the full
        // activation of the main window on its UI dispatcher.
        await appResolver.MainWindow.DispatcherQueue.EnqueueAsync(appResolver.MainWindow.ActivateFull);
    }
}
