/*
 * Carries out the conference page's host and self actions: it sends bulk moderation actions to the
 * meeting orchestrator, toggles mute and unmute rights, lowers raised hands and tears the call
 * down. The GuestsMuted and GuestsCanUnmute flags change only when the orchestrator reports
 * success. Leaving runs in a fixed order: it saves the terminated conference, can move to the
 * recent page and broadcast full-screen-off and connection-terminated messages, stops sharing and
 * closes the detached presentation, then leaves the meeting and closes its sessions.
 * Property-change hooks open and close the presentation, overlay and preview windows as their
 * flags flip.
 */
using CommunityToolkit.Mvvm.Messaging;
using Quabelix.PulseSharp.Api.Domain.Enums;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.Activation;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Windows;

namespace WinClient.Presentation.ViewModels.Pages.Main;
public partial class ConferenceViewModel : PulseBasePageViewModel,
    IRecipient<ReceivePresentationClosedMessage>,
    IRecipient<SendPresentationStoppedMessage>,
    IRecipient<ConferenceLeavedMessage>,
    IRecipient<ConferencePreviewSwappedMessage>,
    IRecipient<ReloadDevicesMessage>,
    IRecipient<ConferenceSettingsClosedMessage>,
    IRecipient<ConferenceStatisticsOpenedMessage>,
    IRecipient<OrientationChangedMessage>,
    IDisposable
{
    private async Task DisconnectParticipantsAsync()
    {
        // The dialog result is nullable, so only an explicit true (OK) disconnects everyone;
        // Cancel or dismissing the dialog does nothing.
        var answer = await InteractionService.DisplayDismissibleConfirmDialogAsync(
            title: "Conference_DisconnectParticipantsModalTitle".GetLocalized(),
            description: "Conference_DisconnectParticipantsModalDescription".GetLocalized(), buttons: DialogButton.OKCancel).ConfigureAwait(false);

        if (answer == true)
        {
            await meetingOrchestrator.ExecuteActionAsync(MeetingAction.DisconnectAll);
        }
    }

    private async Task MuteAllParticipantsAsync()
    {
        // One command toggles both ways: GuestsMuted chooses MuteAll or UnmuteAll. The flag and
        // the toast change only when the orchestrator returns true, so a failed call leaves the
        // toggle as it was.
        if (GuestsMuted == false)
        {
            var muted = await meetingOrchestrator.ExecuteActionAsync(MeetingAction.MuteAll);
            if (muted)
            {
                GuestsMuted = true;
                await toastService.DisplayInfoMessageAsync("Conference_MutedAllParticipants_Text".GetLocalized());
            }
        }
        else
        {
            var unmuted = await meetingOrchestrator.ExecuteActionAsync(MeetingAction.UnmuteAll);
            if (unmuted)
            {
                GuestsMuted = false;
                await toastService.DisplayInfoMessageAsync("Conference_UnMuteAllParticipants_Text".GetLocalized());
            }
        }
    }

    private async Task AllowUnmuteGuestsAsync()
    {
        // Works like the mute toggle, with no toast. A false result from the orchestrator leaves
        // GuestsCanUnmute unchanged.
        if (GuestsCanUnmute == false)
        {
            var allowed = await meetingOrchestrator.ExecuteActionAsync(MeetingAction.AllowToUnmuteAll);
            if (allowed)
            {
                GuestsCanUnmute = true;
            }
        }
        else
        {
            var disallowed = await meetingOrchestrator.ExecuteActionAsync(MeetingAction.DisallowToUnmuteAll);
            if (disallowed)
            {
                GuestsCanUnmute = false;
            }
        }
    }

    private async Task LowerAllRaisedHandsAsync()
    {
        // Hands are lowered one at a time, each call awaited in turn. The first failure stops the
        // loop, so every participant after it keeps a raised hand.
        foreach (var participant in ParticipantViewModel.HandRaisedParticipants)
        {
            var lowered = await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.LowerHand, participant.Uid);
            if (lowered is false)
            {
                break;
            }
        }
    }

    /// <summary>
    /// An optional delay lets a failure toast show before the page goes.
    /// </summary>
    private async Task LeaveConferenceAsync(TimeSpan? delay = null, bool redirect = true)
    {
        // The pattern unwraps the nullable TimeSpan, and a null delay skips the wait.
        // ConfigureAwait(true) resumes on the captured context before teardown starts.
        if (delay is { } wait)
        {
            await Task.Delay(wait).ConfigureAwait(true);
        }

        await DisconnectConferenceAsync(redirect).ConfigureAwait(true);
    }

    private void MakeCallEndedUnexpectedlyToast()
    {
        // The task is discarded, so the caller goes on without waiting for the toast to finish.
        _ = toastService.DisplayErrorMessageAsync("Conference_DisconnectedMessage".GetLocalized());
    }

    /// <summary>
    /// With no selected device there is nothing to mute.
    /// </summary>
    private Task ToggleDeviceMutedAsync(DeviceModel? device, bool muted)
    {
        // The muted value is passed through as given, and the device's current state is not read
        // here.
        return device is null ? Task.CompletedTask : deviceOrchestrator.ToggleDeviceMutedAsync(device.Uid, muted);
    }

    private async Task DisconnectConferenceAsync(bool redirect)
    {
        // Persisting runs first, before any navigation or leaving. ConfigureAwait(false) means the
        // later steps may continue off the original context.
        await PersistConferenceAsync().ConfigureAwait(false);

        // With redirect false, navigation and both messages are skipped, but sharing is still
        // concluded and the meeting is still left.
        if (redirect)
        {
            await NavigateToAsync<RecentViewModel>();

            await SendMessageAsync(new FullScreenSwitchedMessage(false));

            await SendMessageAsync(new ConnectionTerminatedMessage());
        }

        await ConcludeConferenceAsync();

        // This calls the parameterless overload, which leaves the meeting; it is not recursion.
        await DisconnectConferenceAsync();
    }

    /// <summary>
    /// async void property hook: exceptions here are not observed by the setter.
    /// </summary>
    async partial void OnSendPresentationStartedChanged(bool value)
    {
        // Starting opens the overlay and the controls windows on the display selected in the
        // capture picker, then broadcasts that sharing is on. Stopping closes both windows and
        // broadcasts that it is off.
        if (SendPresentationStarted)
        {
            await activationService.ActivateAsync<SendPresentationOverlayWindow>(new SendPresentationOverlayActivatedEventArgs(CapturePickerViewModel.SelectedDisplay));

            await activationService.ActivateAsync<SendPresentationControlsWindow>(new SendPresentationControlsActivatedEventArgs(CapturePickerViewModel.SelectedDisplay));

            await SendMessageAsync(new ConnectionSharingMessage(true));
        }
        else
        {
            activationService.Deactivate<SendPresentationOverlayWindow>();

            activationService.Deactivate<SendPresentationControlsWindow>();

            await SendMessageAsync(new ConnectionSharingMessage(false));
        }
    }

    async partial void OnReceivePresentationDetachedChanged(bool value)
    {
        if (ReceivePresentationDetached)
        {
            // Detaching forces swapped and expanded on. Reattaching clears only swapped, so
            // expanded keeps its last value.
            ReceivePresentationSwapped = true;

            ReceivePresentationExpanded = true;

            await activationService.ActivateAsync<ReceivePresentationWindow>(new ReceivePresentationActivatedEventArgs(settings.EnableDualScreen));
        }
        else
        {
            ReceivePresentationSwapped = false;

            activationService.Deactivate<ReceivePresentationWindow>();
        }
    }

    async partial void OnPreviewSwappedChanged(bool value)
    {
        // Swapping hides the main window and opens the preview with a snapshot of the current
        // mute, host and media state. IsHost falls back to false when there is no self
        // participant.
        if (PreviewSwapped)
        {
            activationService.Deactivate<MainWindow>(true);

            var options = new ConferencePreviewOptionsDto
            {
                IsHost = ParticipantViewModel.SelfParticipant?.IsHost ?? false,
                CameraMuted = CameraMuted,
                MicrophoneMuted = MicrophoneMuted,
                GuestsCanUnmute = GuestsCanUnmute,
                MediaOption = SelectedMediaOption,
            };

            await activationService.ActivateAsync<ConferencePreviewWindow>(new ConferencePreviewActivatedEventArgs(options)).ConfigureAwait(false);
        }
        else
        {
            activationService.Deactivate<ConferencePreviewWindow>();

            await activationService.ActivateAsync<MainWindow>(null);
        }
    }

    private async Task ConnectDeviceAsync(DeviceModel? selectedDevice, bool? muted = null)
    {
        // A null device is ignored. A null muted value is passed on unchanged to the orchestrator.
        if (selectedDevice is not null)
        {
            await deviceOrchestrator.SelectDeviceAsync(selectedDevice.Uid, muted);
        }
    }

    private async Task DisconnectDeviceAsync(DeviceModel? selectedDevice)
    {
        if (selectedDevice is not null)
        {
            await deviceOrchestrator.DeselectDeviceAsync(selectedDevice.Uid);
        }
    }

    private Task ReleaseVideoAsync(VideoType videoType) => meetingOrchestrator.ReleaseVideoHandleAsync(videoType);

    private Task ConcludeConferenceAsync()
    {
        // Setting this to false goes through the generated property hook, which closes the
        // detached presentation window if it was open.
        ReceivePresentationDetached = false;
        // The stop-sharing command runs only when sharing is active, with a null command
        // parameter.
        return SendPresentationStarted
            ? StopSharingCommand.ExecuteAsync(null)
            : Task.CompletedTask;
    }

    /// <summary>
    /// Terminate runs before the upsert, so the stored attended meeting always carries its
    /// terminated state. Save happens only after the upsert completes.
    /// </summary>
    private async Task PersistConferenceAsync()
    {
        conference.Terminate();
        await conferenceRepo.UpsertAttendedAsync(conference)
                                .ConfigureAwait(false);
        // The save result is discarded; only completion is awaited.
        _ = await conferenceRepo.SaveChangesAsync()
                                .ConfigureAwait(false);
    }

    private async Task DisconnectConferenceAsync()
    {
        // When the connection is reconnecting, leaving is requested as immediate.
        bool immediateDisconnect = ConnectionState == ConnectionState.Reconnecting;
        await meetingOrchestrator.LeaveAsync(immediateDisconnect);
        // The four session flags are combined, so a single call closes every session kind at once.
        await meetingOrchestrator.CloseSessionAsync(DataSessionType.Self | DataSessionType.Main | DataSessionType.Presentation | DataSessionType.Sharing);
    }

    /// <summary>
    /// Builds the local participant with a fresh, neutral state. Mute flags come from device state:
    /// any state other than Active counts as muted, so an inactive camera gives IsVideoMuted true.
    /// The name comes from the conference's DisplayName.
    /// </summary>
    private ParticipantModel ToSelfParticipantModel(Quabelix.PulseSharp.Api.Domain.ParticipantInfo participant) => new(participant.Uid)
    {
        IsCurrent = true,
        Name = conference.DisplayName!,
        IsHost = participant.Role == ConferenceRole.Host,
        IsServerAudioMuted = false,
        IsClientAudioMuted = MicrophoneDeviceState is not DeviceState.Active,
        IsVideoMuted = CameraDeviceState is not DeviceState.Active,
        NeedsPresentationInMix = false,
        IsPresenting = false,
        IsSpeaking = false,
        HandRaised = false,
        Spotlighted = false,
        IsWaiting = false,
        CanUnmute = true
    };

    private void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The timer is null-checked before disposal, and nothing is released when disposing is
            // false.
            statisticsTimer?.Dispose();
        }
    }
}
