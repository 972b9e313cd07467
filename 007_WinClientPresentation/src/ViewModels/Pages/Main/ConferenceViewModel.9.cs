using CommunityToolkit.Mvvm.Messaging;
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
    /// <summary>
    /// Only an explicit true from the dialog disconnects; false or null, a dismissed dialog, leaves
    /// everyone connected.
    /// </summary>
    private partial async Task DisconnectParticipantsAsync()
    {
        var answer = await InteractionService.DisplayDismissibleConfirmDialogAsync(
            title: "Conference_DisconnectParticipantsModalTitle".GetLocalized(),
            message: "Conference_DisconnectParticipantsModalDescription".GetLocalized(), dialogButton: DialogButton.OKCancel).ConfigureAwait(false);

        if (answer == true)
        {
            await meetingOrchestrator.ExecuteActionAsync(MeetingAction.DisconnectParticipants);
        }
    }

    /// <summary>
    /// GuestsMuted acts as a toggle and is changed only when the orchestrator reports success, so a
    /// failed action keeps the old state and shows no toast.
    /// </summary>
    private partial async Task MuteAllParticipantsAsync()
    {
        if (GuestsMuted == false)
        {
            var muted = await meetingOrchestrator.ExecuteActionAsync(MeetingAction.MuteGuests);
            if (muted)
            {
                GuestsMuted = true;
                await toastService.DisplayInfoMessageAsync("Conference_MutedAllParticipants_Text".GetLocalized());
            }
        }
        else
        {
            var unmuted = await meetingOrchestrator.ExecuteActionAsync(MeetingAction.UnmuteGuests);
            if (unmuted)
            {
                GuestsMuted = false;
                await toastService.DisplayInfoMessageAsync("Conference_UnMuteAllParticipants_Text".GetLocalized());
            }
        }
    }

    /// <summary>
    /// Like the mute toggle, GuestsCanUnmute follows the orchestrator result and stays unchanged on
    /// failure.
    /// </summary>
    private partial async Task AllowUnmuteGuestsAsync()
    {
        if (GuestsCanUnmute == false)
        {
            var started = await meetingOrchestrator.ExecuteActionAsync(MeetingAction.LetGuestsUnmute);
            if (started)
            {
                GuestsCanUnmute = true;
            }
        }
        else
        {
            var stopped = await meetingOrchestrator.ExecuteActionAsync(MeetingAction.RemoveGuestsUnmute);
            if (stopped)
            {
                GuestsCanUnmute = false;
            }
        }
    }

    /// <summary>
    /// Lowers every raised hand in turn and stops at the first failure, so hands after a failed one
    /// stay raised and no retry happens.
    /// </summary>
    private partial async Task AllCamerasMutedAsync()
    {
        // HandRaisedParticipants is enumerated across awaits, so if it is changed while a call is
        // pending the enumeration may throw.
        foreach (var participant in ParticipantViewModel.HandRaisedParticipants)
        {
            var muted = await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.LowerHand, participant.Uid);
            if (muted is false)
            {
                break;
            }
        }
    }

    /// <summary>
    /// The conference is persisted first, before any navigation or teardown, so its state is
    /// captured even when redirect is false.
    /// </summary>
    private async Task DisconnectConferenceAsync(bool redirect)
    {
        await PersistConferenceAsync().ConfigureAwait(false);

        if (redirect)
        {
            await NavigateToAsync<RecentViewModel>();

            await SendMessageAsync(new FullScreenSwitchedMessage(false));

            await SendMessageAsync(new ConnectionTerminatedMessage());
        }

        // Conclude and then disconnect run in both cases, after the optional redirect, so the page
        // has already switched before the call ends.
        await ConcludeConferenceAsync();

        await DisconnectConferenceAsync();
    }

    /// <summary>
    /// async void message handler: exceptions here are not observed by the sender.
    /// </summary>
    public async void Receive(SendPresentationStoppedMessage message)
    {
        if (SendPresentationStarted)
        {
            // The overlay and controls windows are opened for the same display selected in the
            // capture picker.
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

    public async void Receive(ReceivePresentationClosedMessage message)
    {
        // A detached presentation is reopened in its own window, marked swapped and expanded
        // before activation.
        if (ReceivePresentationDetached)
        {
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

    public async void Receive(ConferencePreviewSwappedMessage message)
    {
        // The main window is deactivated before the preview opens; the options snapshot treats a
        // missing self participant as not host.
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
            // The preview is closed before the main window is reactivated.
            activationService.Deactivate<ConferencePreviewWindow>();

            await activationService.ActivateAsync<MainWindow>();
        }
    }
}
