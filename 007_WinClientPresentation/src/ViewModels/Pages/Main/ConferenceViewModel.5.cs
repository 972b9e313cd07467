using AutoMapper;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Configuration;
using Microsoft.UI.Xaml.Media;
using Quabelix.PulseSharp.Api.Domain.Enums;
using System;
using System.Threading.Tasks;
using Windows.ApplicationModel.Resources;
using Windows.Graphics.Capture;
using Windows.Media.Core;
using Windows.System;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Enums;
using WinClient.Core.Events;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Domain.Enums.ExpressionSets;
using WinClient.Presentation.Services.UI;
using WinClient.Presentation.Utilities.Converter;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Items.Participant;
using WinClient.Presentation.ViewModels.Pages.Base;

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
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CameraDeviceState))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryActive))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryMinimizedActive))]
    private DeviceModel? selectedCameraDevice;

    /// <summary>
    /// Toggles spotlight: an already spotlighted participant is unspotlighted, anyone else is
    /// spotlighted.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private Task SpotlightParticipantAsync(ParticipantModel participant)
    {
        return participant switch
        {
            var x when x.Spotlighted => meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Unspotlight, participant.Uid),
            _ => meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Spotlight, participant.Uid)
        };
    }

    [RelayCommand]
    [InterceptCommand]
    private Task MakeParticipantHostAsync(ParticipantModel participant) => meetingOrchestrator.ExecuteActionAsync(ParticipantAction.MakeHost, participant.Uid);

    [RelayCommand]
    [InterceptCommand]
    private Task MakeParticipantGuestAsync(ParticipantModel participant) => meetingOrchestrator.ExecuteActionAsync(ParticipantAction.MakeGuest, participant.Uid);

    /// <summary>
    /// The message is added to the local chat as self before it is sent, so it shows even if
    /// sending later fails.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private Task SendMessageAllParticipantsAsync(string message)
    {
        ParticipantModel selfParticipant = ParticipantViewModel.SelfParticipant;
        ChatViewModel.AddAllMessage(selfParticipant.Uid, selfParticipant.Name, message, isSelf: true);
        return meetingOrchestrator.SendMessageAsync(message);
    }

    /// <summary>
    /// The tuple carries the recipient id and text; the local chat entry is keyed by that
    /// recipient.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private Task SendMessageParticipantAsync((Guid participantId, string message) message)
    {
        ParticipantModel selfParticipant = ParticipantViewModel.SelfParticipant;
        ChatViewModel.AddOneMessage(message.participantId, selfParticipant.Uid, selfParticipant.Name, message.message, isSelf: true);
        return meetingOrchestrator.SendMessageAsync(message.message, message.participantId);
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task OpenMessageLinkAsync(Uri linkUrl) => await Launcher.LaunchUriAsync(linkUrl);

    [RelayCommand]
    [InterceptCommand]
    private void ToggleStatisticsOpened() => StatisticsOpened = !StatisticsOpened;

    [RelayCommand]
    [InterceptCommand]
    private void ToggleSelfViewExpanded() => SelfViewExpanded = !SelfViewExpanded;

    [RelayCommand]
    [InterceptCommand]
    private void ToggleSettingsOpened() => SettingsOpened = !SettingsOpened;

    /// <summary>
    /// All three pickers run concurrently against whatever devices are currently selected; one
    /// failing picker faults the combined task.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private Task ConnectDevicesAsync() => Task.WhenAll(PickCameraDeviceCommand.ExecuteAsync(null),
                                                       PickMicrophoneDeviceCommand.ExecuteAsync(null),
                                                       PickSpeakerDeviceCommand.ExecuteAsync(null));

    [RelayCommand]
    [InterceptCommand]
    private Task DisconnectDevicesAsync() => Task.WhenAll(DisconnectDeviceAsync(SelectedCameraDevice),
                                                          DisconnectDeviceAsync(SelectedMicrophoneDevice),
                                                          DisconnectDeviceAsync(SelectedSpeakerDevice));

    /// <summary>
    /// The three video releases, ending any outgoing share and storing the meeting all start
    /// together and are not ordered; the returned task faults if any one of them fails.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private async Task ReleaseVideosAsync() => await Task.WhenAll(ReleaseVideoAsync(VideoType.UserMediaBackSide),
                                                                  ReleaseVideoAsync(VideoType.UserPresentation),
                                                                  ReleaseVideoAsync(VideoType.UserVideo),
                                                                  ConcludeConferenceAsync(),
                                                                  PersistConferenceAsync());

    [RelayCommand]
    [InterceptCommand]
    private async Task PickCameraDeviceAsync() => await ConnectDeviceAsync(SelectedCameraDevice);

    /// <summary>
    /// A muted microphone is reselected with muted set to true so switching devices keeps it muted;
    /// otherwise null is passed and the mute state is left to the orchestrator.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private async Task PickMicrophoneDeviceAsync() => await ConnectDeviceAsync(SelectedMicrophoneDevice, MicrophoneDeviceState is DeviceState.Muted ? true : null);

    [RelayCommand]
    [InterceptCommand]
    private async Task PickSpeakerDeviceAsync() => await ConnectDeviceAsync(SelectedSpeakerDevice);

    /// <summary>
    /// Only Camera and Microphone have a privacy settings page; any other parsed device type throws
    /// DeviceTypeNotSupportedException.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private Task OpenDevicePrivacySettingsAsync(object? param)
    {
        DeviceType deviceType = param.ParseEnum<DeviceType>();
        Uri settingUri = deviceType switch
        {
            DeviceType.Camera => new Uri("ms-settings:privacy-webcam"),
            DeviceType.Microphone => new Uri("ms-settings:privacy-microphone"),
            _ => throw new DeviceTypeNotSupportedException(deviceType)
        };
        return Launcher.LaunchUriAsync(settingUri).AsTask();
    }

    /// <summary>
    /// Screen sharing is only offered where Windows graphics capture is supported.
    /// </summary>
    private bool CanToggleSendPresentationInitiated() => GraphicsCaptureSession.IsSupported();

    /// <summary>
    /// Leaving is allowed while reconnecting as well as when connected; resizing only when
    /// connected.
    /// </summary>
    private bool CanLeave() => ConnectionState is ConnectionState.Connected or
                                                   ConnectionState.Reconnecting;

    private bool CanResize() => ConnectionState == ConnectionState.Connected;

    /// <summary>
    /// A null device is skipped without error, so connecting with nothing selected does nothing.
    /// The result of the selection is discarded.
    /// </summary>
    private async Task ConnectDeviceAsync(DeviceModel? selectedDevice, bool? muted = null)
    {
        if (selectedDevice is not null)
        {
            _ = await deviceOrchestrator.SelectDeviceAsync(selectedDevice.Uid, muted);
        }
    }

    /// <summary>
    /// Same null rule as connecting: no selected device means nothing is deselected.
    /// </summary>
    private async Task DisconnectDeviceAsync(DeviceModel? selectedDevice)
    {
        if (selectedDevice is not null)
        {
            _ = await deviceOrchestrator.DeselectDeviceAsync(selectedDevice.Uid);
        }
    }

    private Task ReleaseVideoAsync(VideoType videoType) => meetingOrchestrator.ReleaseVideoHandleAsync(videoType);

    /// <summary>
    /// Clears the detached-presentation flag first, then stops an outgoing share only when one was
    /// started; with nothing shared it completes at once.
    /// </summary>
    private Task ConcludeConferenceAsync()
    {
        ReceivePresentationDetached = false;
        return SendPresentationStarted
            ? StopSharingCommand.ExecuteAsync(null)
            : Task.CompletedTask;
    }

    /// <summary>
    /// Terminate runs before the upsert, so the stored attended meeting always carries its
    /// terminated state. Save happens only after the upsert completes; if either call throws, the
    /// exception surfaces through ReleaseVideosAsync's Task.WhenAll.
    /// </summary>
    private async Task PersistConferenceAsync()
    {
        conference.Terminate();
        _ = await conferenceRepo.UpsertAttendedAsync(conference)
                                .ConfigureAwait(false);
        _ = await conferenceRepo.SaveChangesAsync()
                                .ConfigureAwait(false);
    }

    /// <summary>
    /// While reconnecting, leave is asked to disconnect immediately rather than gracefully. The
    /// event data session is closed only after LeaveAsync finishes.
    /// </summary>
    private async Task DisconnectConferenceAsync()
    {
        bool immediateDisconnect = ConnectionState == ConnectionState.Reconnecting;
        await meetingOrchestrator.LeaveAsync(immediateDisconnect);
        await meetingOrchestrator.CloseSessionAsync(DataSessionType.Event);
    }

    /// <summary>
    /// Builds the local participant from local state: name comes from the conference display name,
    /// which must be set by now, and client audio/video count as muted unless the device is Active.
    /// Every other flag starts false and CanUnmute starts true.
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
            statisticsTimer?.Dispose();
        }
    }
}
