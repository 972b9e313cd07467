/*
 * Builds the incoming-call toast payload and handles its activation. BuildPayload serializes the
 * call into every set of activation arguments, and HandleActivationAsync reads it back, brings the
 * main window forward and passes the caller details and the user's choice to the call
 * orchestrator.
 */
using CommunityToolkit.WinUI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.Windows.AppNotifications.Builder;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Domain.Constants;

namespace WinClient.Presentation.Notifications;

/// <inheritdoc cref="INotification"/>
public class IncomingCallNotification(IAppResolver appResolver, IServiceProvider serviceProvider) : INotification
{
    private readonly IAppResolver appResolver = appResolver;
    private readonly IServiceProvider serviceProvider = serviceProvider;

    /// <inheritdoc/>
    public int ScenarioId => 1;

    /// <inheritdoc/>
    public string BuildPayload(object argument)
    {
        var callDto = (CallNotificationDto)argument;
        // The serialized call is attached to the toast body and to both buttons, so whichever one
        // is clicked, the activation carries the full call info.
        var stringifiedCallDto = callDto.Serialize();
        var localizedBody = "IncomingCall_CallModalDescription".GetLocalized();
        var localizedRespondButtonText = "Answer".GetLocalized();
        var localizedDismissButtonText = "Decline".GetLocalized();

        // The call sound loops and the toast uses the long duration; a body click sends Action
        // ToastClick, while the buttons send the CallAction names Decline and Accept.
        return new AppNotificationBuilder()
            .SetScenario(AppNotificationScenario.IncomingCall)
            .SetAudioEvent(AppNotificationSoundEvent.Call10, AppNotificationAudioLooping.Loop)
            .SetDuration(AppNotificationDuration.Long)
            .SetTimeStamp(callDto.CalledAt)
            .AddArgument(NotificationFields.Action, NotificationFields.ToastClick)
            .AddArgument(NotificationFields.ScenarioId, $"{ScenarioId}")
            .AddArgument(NotificationFields.CallInfo, stringifiedCallDto)
            .AddText(callDto.CallerName)
            .AddText(callDto.CallerAlias)
            .AddText(localizedBody)
            .AddButton(new AppNotificationButton(localizedDismissButtonText)
                .AddArgument(NotificationFields.Action, $"{CallAction.Decline}")
                .AddArgument(NotificationFields.ScenarioId, $"{ScenarioId}")
                .AddArgument(NotificationFields.CallInfo, stringifiedCallDto)
                .SetButtonStyle(AppNotificationButtonStyle.Default))
            .AddButton(new AppNotificationButton(localizedRespondButtonText)
                .AddArgument(NotificationFields.Action, $"{CallAction.Accept}")
                .AddArgument(NotificationFields.ScenarioId, $"{ScenarioId}")
                .AddArgument(NotificationFields.CallInfo, stringifiedCallDto)
                .SetButtonStyle(AppNotificationButtonStyle.Success))
            .BuildNotification().Payload;
    }

    /// <inheritdoc/>
    public async Task HandleActivationAsync(IDictionary<string, string> arguments)
    {
        // Window activation is queued on the UI thread and not awaited, so it runs alongside the
        // rest of this method.
        _ = appResolver.MainWindow.DispatcherQueue.EnqueueAsync(appResolver.MainWindow.ActivateFull);
        var callOrchestrator = this.serviceProvider.GetRequiredService<ICallOrchestrator>();

        // Both lookups use the dictionary indexer, so a missing Action or CallInfo key throws
        // KeyNotFoundException.
        var argAction = arguments[NotificationFields.Action];
        var argCallInfo = arguments[NotificationFields.CallInfo];

        // Hardcoded action check!
        var toastClicked = argAction == NotificationFields.ToastClick;
        // ParseEnum runs only when the toast body was not clicked, since ToastClick is not a
        // CallAction name; for example Accept gives answered true, Decline gives false, and
        // ToastClick gives toastClicked true with answered false.
        var answered = !toastClicked && argAction.ParseEnum<CallAction>() == CallAction.Accept;

        var callDto = argCallInfo.Deserialize<CallNotificationDto>();
        var callerDetails = $"{callDto.CallerName}{Environment.NewLine}{callDto.CallerAlias}";

        await callOrchestrator.ProcessAsync(callerDetails, answered, toastClicked).ConfigureAwait(false);
    }
}
