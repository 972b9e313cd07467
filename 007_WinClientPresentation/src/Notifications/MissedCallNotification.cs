/*
 * Builds the missed-call toast and routes its activation. The payload embeds the serialized call
 * and an action on the body and on each button; HandleActivationAsync brings the main window
 * forward, then either dials back by preparing a conference and navigating to the join page, or
 * navigates to the RecentViewModel page.
 */
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.WinUI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.Windows.AppNotifications.Builder;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Domain.Constants;

namespace WinClient.Presentation.Notifications;

/// <inheritdoc cref="INotification"/>
public class MissedCallNotification(IAppResolver appResolver, IServiceProvider serviceProvider) : INotification
{
    private readonly IAppResolver appResolver = appResolver;
    private readonly IServiceProvider serviceProvider = serviceProvider;

    /// <inheritdoc/>
    public int ScenarioId => 2;

    /// <inheritdoc/>
    public string BuildPayload(object argument)
    {
        var callDto = (CallNotificationDto)argument;
        var stringifiedCallDto = callDto.Serialize();

        // Reuses the incoming-call scenario but with muted audio; the body click sends ToastClick,
        // and the buttons send the CallAction names View and Dial.
        return new AppNotificationBuilder()
            .SetScenario(AppNotificationScenario.IncomingCall)
            .MuteAudio()
            .SetDuration(AppNotificationDuration.Long)
            .SetTimeStamp(callDto.CalledAt)
            .AddArgument(NotificationFields.Action, NotificationFields.ToastClick)
            .AddArgument(NotificationFields.ScenarioId, $"{ScenarioId}")
            .AddArgument(NotificationFields.CallInfo, stringifiedCallDto)
            .AddText(callDto.CallerName)
            .AddText("missed call")
            .AddButton(new AppNotificationButton("View")
                .AddArgument(NotificationFields.Action, $"{CallAction.View}")
                .AddArgument(NotificationFields.ScenarioId, $"{ScenarioId}")
                .AddArgument(NotificationFields.CallInfo, stringifiedCallDto)
                .SetButtonStyle(AppNotificationButtonStyle.Default))
            .AddButton(new AppNotificationButton("Dial back")
                .AddArgument(NotificationFields.Action, $"{CallAction.Dial}")
                .AddArgument(NotificationFields.ScenarioId, $"{ScenarioId}")
                .AddArgument(NotificationFields.CallInfo, stringifiedCallDto)
                .SetButtonStyle(AppNotificationButtonStyle.Success))
            .BuildNotification().Payload;
    }

    /// <inheritdoc/>
    public async Task HandleActivationAsync(IDictionary<string, string> arguments)
    {
        _ = appResolver.MainWindow.DispatcherQueue.EnqueueAsync(appResolver.MainWindow.ActivateFull);
        _ = this.serviceProvider.GetRequiredService<ICallOrchestrator>();

        var argAction = arguments[NotificationFields.Action];
        var argCallInfo = arguments[NotificationFields.CallInfo];

        // Hardcoded action check!
        var toastClicked = argAction == NotificationFields.ToastClick;
        // A body click counts as View, not Dial; for example ToastClick gives initiateCall false
        // and viewCallInfo true, Dial gives initiateCall true, and any other action sets neither,
        // so only the window is activated.
        var initiateCall = !toastClicked && argAction.ParseEnum<CallAction>() == CallAction.Dial;
        var viewCallInfo = toastClicked || argAction.ParseEnum<CallAction>() == CallAction.View;

        var callDto = argCallInfo.Deserialize<CallNotificationDto>();
        var navigationService = this.serviceProvider.GetRequiredService<IMainNavigationService>();

        if (initiateCall)
        {
            // The conference is fetched from the notified call through a scoped
            // IConferenceRepository, and Initiate runs on it before any message or navigation uses
            // it.
            var conference = await serviceProvider.RunInScopeAsync<IConferenceRepository, ConferenceDto>(conferenceRepo => conferenceRepo.GetNotifiedAsync(callDto))
                .ConfigureAwait(false);

            conference.Initiate();

            var messenger = this.serviceProvider.GetRequiredService<IMessenger>();
            // ConfigureAwait(false) above lets the method resume off the UI thread, so the message
            // and navigation are queued on the main window's dispatcher; the
            // ConnectionPreparedMessage is sent before navigating to JoinMainViewModel with the
            // conference.
            _ = this.appResolver.MainWindow.DispatcherQueue.EnqueueAsync(() =>
            {
                messenger.Send(new ConnectionPreparedMessage(conference.Name));
                navigationService.NavigateToAsync<JoinMainViewModel>(conference);
            });
        }
        else if (viewCallInfo)
        {
            // The navigation to RecentViewModel is queued and not awaited, so this method can
            // return before it finishes.
            _ = this.appResolver.MainWindow.DispatcherQueue.EnqueueAsync(
                () => navigationService.NavigateToAsync<RecentViewModel>());
        }
    }
}
