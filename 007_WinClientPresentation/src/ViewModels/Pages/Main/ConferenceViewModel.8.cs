/*
 * Holds the conference page's relay commands and a helper that loads the selected devices. The UI
 * toggles flip view state for chat, dial pad, statistics, settings and self view, and several of
 * them call ConstraintTimer afterwards. Conference and participant actions are passed to
 * meetingOrchestrator, while DTMF tones and device picks go to conferenceClientService. Many
 * participant commands read the participant's current flag to choose between an action and its
 * opposite, so one command toggles. Device commands run ChangingDevicesAsync first and then close
 * the media preview on MainWindowViewModel.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using Microsoft.UI.Xaml.Data;
using Microsoft.Windows.AppNotifications;
using Microsoft.Windows.AppNotifications.Builder;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Events;
using WinClient.Core;
using WinClient.Core.Clients;
using WinClient.Core.Configuration;
using WinClient.Core.Configuration.Options;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Services.Orchestrators;
using WinClient.Core.Enums;
using WinClient.Core.Events;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Core.Models.Chat;
using WinClient.Core.Models.Conference;
using WinClient.Core.ViewModels.Conference;
using WinClient.Core.ViewModels.Home.Devices;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Pages.Base;
using CameraDevice = Quabelix.PulseSharp.Api.Domain.Device.CameraDevice;
using MicrophoneDevice = Quabelix.PulseSharp.Api.Domain.Device.MicrophoneDevice;
using SpeakerDevice = Quabelix.PulseSharp.Api.Domain.Device.SpeakerDevice;
using WinClient.Core.Clients.Exceptions;
using WinClient.Core.DTOs;
using WinClient.Domain.Models.Conference;

namespace WinClient.Presentation.ViewModels.Pages.Main;

public partial class ConferenceViewModel :
    PulseBasePageViewModel,
    IRecipient<ReceivePresentationClosedMessage>,
    IRecipient<SendPresentationStoppedMessage>,
    IRecipient<ConferenceLeavedMessage>,
    IRecipient<ConferencePreviewSwappedMessage>,
    IRecipient<ReloadDevicesMessage>,
    IRecipient<ConferenceSettingsClosedMessage>,
    IRecipient<ConferenceStatisticsOpenedMessage>,
    IRecipient<OrientationChangedMessage>,
    IDisposable;

/// <summary>
/// Control the conference view interface and more complex conference stuff!
/// </summary>
public partial class ConferenceViewModel
{
    #region section -- Commands UI --

    /// <summary>
    /// Flips the chat panel and always collapses the self view first. NotificationMode follows the
    /// new chat state: Chat when expanded, Presentation when collapsed.
    /// </summary>
    [RelayCommand]
    private void ToggleChatExpanded()
    {
        SelfViewExpanded = false;
        ChatExpanded = !ChatExpanded;
        NotificationMode = ChatExpanded ? NotificationMode.Chat : NotificationMode.Presentation;

        // With an empty message list, any leftover unread count is cleared, which lets the next
        // check hide the outgoing presentation.
        if (!Messages.Any())
        {
            UnreadMessagesCount = 0;
        }

        // Hides the outgoing presentation only when there are no unread messages, for example
        // right after the reset above.
        if (UnreadMessagesCount == 0)
        {
            ShowOutgoingPresentation = false;
        }

        if (PresentationInProgress)
        {
            NotificationMode = ChatExpanded ? NotificationMode.Chat : NotificationMode.Presentation;
        }
    }

    #region section -- Commands conference actions --

    /// <summary>
    /// Enabled only while CanToggleSendPresentationInitiated returns true. The view switches to
    /// presentation mode before the orchestrator call is awaited, so the UI changes even while that
    /// call is still pending.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanToggleSendPresentationInitiated))]
    private async Task ToggleSendPresentationInitiatedAsync()
    {
        ShowOutgoingPresentation = true;
        NotificationMode = NotificationMode.Presentation;
        await meetingOrchestrator.ToggleSendPresentationInitiatedAsync();
    }

    /// <summary>
    /// Shows the outgoing presentation in the same way as the toggle above, then asks the
    /// orchestrator to share the chosen display.
    /// </summary>
    [RelayCommand]
    private async Task StartSharingAsync(DisplayDto display)
    {
        ShowOutgoingPresentation = true;
        NotificationMode = NotificationMode.Presentation;
        await meetingOrchestrator.StartSharingAsync(display);
    }

    [RelayCommand]
    private async Task StopSharingAsync() => await meetingOrchestrator.StopSharingAsync();

    /// <summary>
    /// Opens or closes the dial pad, then calls ConstraintTimer, as the statistics and settings
    /// toggles also do.
    /// </summary>
    [RelayCommand]
    private void ToggleDialPadOpened()
    {
        IsDialPadOpened = !IsDialPadOpened;
        ConstraintTimer();
    }

    /// <summary>
    /// Each digit is turned into its key with GetKey, in the order given, and the keys go out in
    /// one call. An empty argument list sends an empty array.
    /// </summary>
    [RelayCommand]
    private async Task SendDtmfToneAsync(params DtmfDigit[] digits) =>
        await conferenceClientService.SendDtmfToneAsync(digits.Select(d => d.GetKey()).ToArray());

    [RelayCommand]
    private async Task ToggleHandRaisedAsync() => await meetingOrchestrator.ToggleHandRaisedAsync();

    [RelayCommand]
    private async Task ToggleMeetingLockedAsync() => await meetingOrchestrator.ToggleMeetingLockedAsync();

    /// <summary>
    /// Admits waiting participants one at a time, waiting for each call to finish before the next,
    /// and ignores the result of each call.
    /// </summary>
    [RelayCommand]
    private async Task AdmitAllParticipantsAsync()
    {
        foreach (var participant in ParticipantViewModel.WaitingParticipants)
        {
            _ = await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Allow, participant.Uid);
        }
    }

    [RelayCommand]
    private async Task LowerHandAllParticipantsAsync() => await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.LowerAllHand);

    [RelayCommand]
    private async Task DisconnectAllParticipantsAsync() => await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.DisconnectAll);

    [RelayCommand]
    private async Task MuteUnmuteAudioAllParticipantsAsync()
    {
        // The action comes from the room-wide flag: when IsMutedAudioAll is true it sends
        // UnmuteAll, otherwise MuteAll.
        ParticipantAction action = IsMutedAudioAll ? ParticipantAction.UnmuteAll : ParticipantAction.MuteAll;
        _ = await meetingOrchestrator.ExecuteActionAsync(action);
    }

    /// <summary>
    /// When IsAllowedUnmuteAll is false it sends AllowUnmuteAll, otherwise DisallowUnmuteAll, so
    /// each call reverses the current permission.
    /// </summary>
    [RelayCommand] private async Task AllowDisallowToUnmuteAllParticipantsAsync() => await meetingOrchestrator.ExecuteActionAsync(!IsAllowedUnmuteAll ? ParticipantAction.AllowUnmuteAll : ParticipantAction.DisallowUnmuteAll);

    #endregion

    #region section -- Participants --

    [RelayCommand]
    private async Task AdmitParticipantAsync(ParticipantModel participant) => _ = await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Allow, participant.Uid);

    [RelayCommand]
    private async Task DisconnectParticipantAsync(ParticipantModel participant) => await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Disconnect, participant.Uid);

    /// <summary>
    /// A participant whose video is hidden gets UnmuteVideo, and one whose video is shown gets
    /// MuteVideo.
    /// </summary>
    [RelayCommand]
    private async Task MuteUnmuteParticipantVideoAsync(ParticipantModel participant) => await meetingOrchestrator.ExecuteActionAsync(participant.HideVideo ? ParticipantAction.UnmuteVideo : ParticipantAction.MuteVideo, participant.Uid);

    /// <summary>
    /// Chooses Unmute when the participant is muted and Mute otherwise.
    /// </summary>
    [RelayCommand]
    private async Task MuteUnmuteParticipantAudioAsync(ParticipantModel participant) => await meetingOrchestrator.ExecuteActionAsync(participant.IsMuted ? ParticipantAction.Unmute : ParticipantAction.Mute, participant.Uid);

    [RelayCommand]
    private async Task LowerHandParticipantAsync(ParticipantModel participant) => await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.LowerHand, participant.Uid);

    /// <summary>
    /// A spotlighted participant gets Unspotlight, and any other participant gets Spotlight.
    /// </summary>
    [RelayCommand]
    private async Task SpotlightParticipantAsync(ParticipantModel participant) => await meetingOrchestrator.ExecuteActionAsync(participant.Spotlight ? ParticipantAction.Unspotlight : ParticipantAction.Spotlight, participant.Uid);

    [RelayCommand]
    private async Task MakeParticipantHostAsync(ParticipantModel participant) => await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Host, participant.Uid);

    [RelayCommand]
    private async Task MakeParticipantGuestAsync(ParticipantModel participant) => await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Guest, participant.Uid);

    #endregion

    #region section -- Chat --

    [RelayCommand]
    private async Task SendMessageAllParticipantsAsync(string? message) => await meetingOrchestrator.SendMessageAllParticipantsAsync(message);

    /// <summary>
    /// The command parameter must be a tuple of the recipient's Guid and the message text.
    /// </summary>
    [RelayCommand]
    private async Task SendMessageParticipantAsync((Guid uid, string? message) arguments) => await meetingOrchestrator.SendMessageParticipantAsync(arguments.uid, arguments.message);

    /// <summary>
    /// Opens the link with the default launcher and ignores whether the launch succeeded.
    /// </summary>
    [RelayCommand]
    private async Task OpenMessageLinkAsync(Uri? uri) => _ = await Launcher.Default.OpenAsync(uri);

    #endregion

    #region section -- Information --

    /// <summary>
    /// Opens or closes the statistics view, then calls ConstraintTimer.
    /// </summary>
    [RelayCommand]
    private void ToggleStatisticsOpened()
    {
        IsStatisticOpened = !IsStatisticOpened;
        ConstraintTimer();
    }

    [RelayCommand]
    private void ToggleSelfViewExpanded() => SelfViewExpanded = !SelfViewExpanded;

    #endregion

    #region section -- Settings --

    /// <summary>
    /// Opening settings collapses the chat panel so the two are not expanded together. Closing
    /// settings leaves the chat state unchanged.
    /// </summary>
    [RelayCommand]
    private void ToggleSettingsOpened()
    {

        IsSettingsOpened = !IsSettingsOpened;
        if (IsSettingsOpened)
        {
            ChatExpanded = false;
        }

        ConstraintTimer();
    }

    #endregion

    /// <summary>
    /// Calls ChangingDevicesAsync with its default argument. Disconnect and release pass false
    /// instead.
    /// </summary>
    [RelayCommand]
    private async Task ConnectDevicesAsync()
    {
        LoggerService.Debug("Connecting devices...");
        await ChangingDevicesAsync();
        // Hide devices page and stop preview!
        await MainWindowViewModel.CloseMediaPreviewAsync();
    }

    /// <summary>
    /// Same flow as connect, but passes false to ChangingDevicesAsync before closing the preview.
    /// </summary>
    [RelayCommand]
    private async Task DisconnectDevicesAsync()
    {
        LoggerService.Debug("Disconnecting video...");
        await ChangingDevicesAsync(false);
        // Hide devices page and stop preview!
        await MainWindowViewModel.CloseMediaPreviewAsync();
    }

    /// <summary>
    /// Differs from DisconnectDevicesAsync only in passing false to CloseMediaPreviewAsync as well.
    /// </summary>
    [RelayCommand]
    private async Task ReleaseVideosAsync()
    {
        LoggerService.Debug("Releasing videos...");
        await ChangingDevicesAsync(false);
        // Hide devices page and stop preview!
        await MainWindowViewModel.CloseMediaPreviewAsync(false);
    }

    /// <summary>
    /// Passes the currently selected camera, which is null when LoadSelectedDevicesAsync found none
    /// marked as selected.
    /// </summary>
    [RelayCommand]
    private async Task PickCameraDeviceAsync()
        => await conferenceClientService.PickDeviceAsync(SelectedCameraDevice);

    [RelayCommand]
    private async Task PickMicrophoneDeviceAsync()
        => await conferenceClientService.PickDeviceAsync(SelectedMicrophoneDevice);

    [RelayCommand]
    private async Task PickSpeakerDeviceAsync()
        => await conferenceClientService.PickDeviceAsync(SelectedSpeakerDevice);

    #endregion

    #region section -- Commands OS settings --

    /// <summary>
    /// The command argument is ignored. The URI is read from settingsOptions.CurrentValue on every
    /// call, so a changed setting applies to the next launch.
    /// </summary>
    [RelayCommand]
    private async Task OpenDevicePrivacySettingsAsync(object _)
    {
        // The URI to launch
        string uriToLaunch = settingsOptions.CurrentValue.DevicesPrivacyUri;

        // Create a Uri object from a URI string 
        Uri? uri = Launcher.CreateUri(uriToLaunch);

        // Launch the URI
        var success = await Launcher.Default.OpenAsync(uri);
        // A failed launch logs a warning and returns early, so the success message below is
        // written only when the launch succeeds.
        if (success is false)
        {
            LoggerService.Warning($"Launching {uriToLaunch} has failed.");
            return;
        }

        LoggerService.Debug($"Launching {uriToLaunch} was successful.");
    }

    #endregion
}

/// <summary>
/// Conference business logic and event reactions
/// </summary>
public partial class ConferenceViewModel
{
    /// <summary>
    /// Reads cameras, microphones and speakers from the repository, one after another, and picks
    /// the device marked Selected in each list.
    /// </summary>
    private async Task LoadSelectedDevicesAsync(IDeviceRepository deviceRepo)
    {
        IList<DeviceModel>? cameraDevices = await deviceRepo.GetCamerasAsync();
        IList<DeviceModel>? microphoneDevices = await deviceRepo.GetMicrophonesAsync();
        IList<DeviceModel>? speakerDevices = await deviceRepo.GetSpeakersAsync();

        // SingleOrDefault returns null when no device is marked Selected, and throws
        // InvalidOperationException when more than one is. Each list should therefore have at most
        // one selected device.
        SelectedCameraDevice = cameraDevices.SingleOrDefault(c => c.Selected);
        SelectedMicrophoneDevice = microphoneDevices.SingleOrDefault(c => c.Selected);
        SelectedSpeakerDevice = speakerDevices.SingleOrDefault(c => c.Selected);
    }
}
