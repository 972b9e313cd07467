/*
 * Commands for the conference page: toggles for the chat pane, dial pad, raised hand and meeting
 * lock; starting and stopping a screen presentation; sending DTMF tones; and host actions on every
 * participant or on one. Each command is generated by RelayCommand and also carries
 * InterceptCommand. Most commands hand the work to meetingOrchestrator. Toggles read the view
 * model's current state to pick which call to make, such as IsHandRaised, IsMeetingLocked,
 * IsPresenting, the button checked flags or a participant's mute flags, so that state must be
 * current when a command runs.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.WinUI.Helpers;
using Microsoft.UI.Xaml.Controls;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Helpers;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Widgets;
using WinClient.Presentation.Views.Pages.Main;
using WinClient.Presentation.Views.Windows.Dialogs;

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
    [RelayCommand]
    [InterceptCommand]
    private void ToggleChatExpanded()
    {
        ChatExpanded = !ChatExpanded;
        // Opening chat closes the participants pane, and closing chat leaves it unchanged. For
        // example, if chat is closed and participants is open, the toggle opens chat and closes
        // participants, so this command never leaves both panes open.
        ParticipantsExpanded = !ChatExpanded && ParticipantsExpanded;
        // Unread is cleared on every toggle, whether chat is being opened or closed.
        ChatUnread = false;
    }

    /// <summary>
    /// The generated command is enabled only while CanToggleSendPresentationInitiated returns true.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanToggleSendPresentationInitiated))]
    [InterceptCommand]
    private async Task ToggleSendPresentationInitiatedAsync()
    {
        // An active presentation is stopped at once, with no confirmation; only starting a
        // presentation asks first.
        if (IsPresenting)
        {
            await StopPresentationAsync();
        }
        else
        {
            // The warning title is formatted with ServerAlias. The default button is Close, so a
            // plain Enter dismisses the dialog instead of starting the presentation.
            var result = await _dialogProvider.ShowContentDialogAsync(
                localization.GetResourceValueFormat("/Conference/SendPresentationWarningTitle", ServerAlias),
                localization.GetResourceValue("/Conference/SendPresentationWarningText"),
                defaultButton: ContentDialogButton.Close);

            // Only the primary button starts presenting; closing or cancelling the dialog does
            // nothing.
            if (result == ContentDialogResult.Primary)
            {
                await StartPresentationAsync();
            }
        }
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task StartSharingAsync(DisplayDto displayDto)
    {
        // Passes the chosen display to StartPresentationAsync, unlike the toggle command, which
        // calls it with no argument and shows no warning dialog.
        await StartPresentationAsync(displayDto);
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task StopSharingAsync()
    {
        // Settings are persisted before stopping, so they are saved while the presentation is
        // still active.
        await PersistPresentationSettingsAsync();
        await StopPresentationAsync();
    }

    [RelayCommand]
    [InterceptCommand]
    private void ToggleDialPadOpened()
    {
        DialPadOpened = !DialPadOpened;
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task SendDtmfToneAsync(DtmfDigit[] digits)
    {
        // Each digit's key string is joined with no separator into one sequence, sent in a single
        // call.
        var joinedDigits = digits.Select(d => d.GetKey()).JoinWith(string.Empty);
        var selectedParticipant = ParticipantViewModel.SelectedParticipant;
        // Tones go to the selected participant by Uid when one is selected, otherwise to a null
        // target.
        await (selectedParticipant == null
            ? meetingOrchestrator.SendDtmfAsync(joinedDigits, null)
            : meetingOrchestrator.SendDtmfAsync(joinedDigits, selectedParticipant.Uid));
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task ToggleHandRaisedAsync()
    {
        // The call is chosen from the current IsHandRaised value, so it does the opposite of the
        // present state.
        await (IsHandRaised
            ? meetingOrchestrator.LowerHandAsync()
            : meetingOrchestrator.RaiseHandAsync());
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task ToggleMeetingLockedAsync()
    {
        // Same pattern as the hand toggle: locked means unlock, unlocked means lock.
        await (IsMeetingLocked
            ? meetingOrchestrator.UnlockAsync()
            : meetingOrchestrator.LockAsync());
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task AdmitAllParticipantsAsync()
    {
        await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Admit);
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task LowerHandAllParticipantsAsync()
    {
        await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.LowerHand);
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task DisconnectAllParticipantsAsync()
    {
        await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Disconnect);
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task MuteUnmuteAudioAllParticipantsAsync()
    {
        // The button's checked flag picks the action for all participants: checked sends server
        // mute, unchecked sends server unmute.
        await meetingOrchestrator.ExecuteActionAsync(MuteUnmuteAudioButtonChecked
            ? ParticipantAction.ServerMuteAudio
            : ParticipantAction.ServerUnmuteAudio);
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task AllowDisallowToUnmuteAllParticipantsAsync()
    {
        // Checked allows every participant to unmute, and unchecked disallows it.
        await meetingOrchestrator.ExecuteActionAsync(AllowDisallowToUnmuteAudioButtonChecked
            ? ParticipantAction.AllowUnmute
            : ParticipantAction.DisallowUnmute);
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task AdmitParticipantAsync(ParticipantModel participant)
    {
        // Per-participant actions pass the participant's Uid, while the all-participant commands
        // above omit it.
        await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Admit, participant.Uid);
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task DisconnectParticipantAsync(ParticipantModel participant)
    {
        await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Disconnect, participant.Uid);
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task MuteUnmuteParticipantVideoAsync(ParticipantModel participant)
    {
        // The participant's current video mute flag picks the inverse action.
        await (
            participant.IsVideoMuted
                ? meetingOrchestrator.ExecuteActionAsync(ParticipantAction.UnmuteVideo, participant.Uid)
                : meetingOrchestrator.ExecuteActionAsync(ParticipantAction.MuteVideo, participant.Uid)
        );
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task MuteUnmuteParticipantAudioAsync(ParticipantModel participant)
    {
        // Uses the server-side audio mute flag, so the toggle undoes or applies a server mute.
        await (
            participant.IsServerAudioMuted
                ? meetingOrchestrator.ExecuteActionAsync(ParticipantAction.ServerUnmuteAudio, participant.Uid)
                : meetingOrchestrator.ExecuteActionAsync(ParticipantAction.ServerMuteAudio, participant.Uid)
        );
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task LowerHandParticipantAsync(ParticipantModel participant)
    {
        await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.LowerHand, participant.Uid);
    }
}
