/*
 * Handles the conference page's user commands and device setup. Participant actions (spotlight,
 * host, guest) and chat sends are forwarded to meetingOrchestrator, and chat messages are first
 * echoed into ChatViewModel as the user's own. Device commands connect, disconnect or release the
 * selected camera, microphone and speaker, mostly running the three in parallel with Task.WhenAll.
 * Predicates gate actions on ConnectionState and on graphics capture support.
 * ReloadMediaDevicesAsync reads devices from a scoped repository, rebuilds the device lists,
 * selects the first device of each kind and connects them in order. If a device is unavailable, it
 * forces the conference to end and shows an error.
 */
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
    /// <summary>
    /// Backing field for the generated SelectedCameraDevice property; each change also raises
    /// change notifications for the three listed dependent properties, so bindings to them refresh
    /// when the camera selection changes.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CameraDeviceState))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryActive))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryMinimizedActive))]
    private DeviceModel? selectedCameraDevice;

    [RelayCommand]
    [InterceptCommand]
    private Task SpotlightParticipantAsync(ParticipantModel participant)
    {
        // Toggles spotlight: a participant whose Spotlighted flag is true gets Unspotlight, any
        // other gets Spotlight, in both cases keyed by the participant's Uid.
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

    [RelayCommand]
    [InterceptCommand]
    private Task SendMessageAllParticipantsAsync(string message)
    {
        // The message is added to the local chat as the self participant's before the orchestrator
        // send starts, so it appears in the chat without waiting for the send to complete; the
        // send task is returned to the command.
        ParticipantModel selfParticipant = ParticipantViewModel.SelfParticipant;
        ChatViewModel.AddAllMessage(selfParticipant.Uid, selfParticipant.Name, message, isSelf: true);
        return meetingOrchestrator.SendMessageAsync(message);
    }

    [RelayCommand]
    [InterceptCommand]
    private Task SendMessageParticipantAsync((Guid participantId, string message) message)
    {
        // The tuple's participantId routes the local chat entry into that participant's
        // conversation and also addresses the orchestrator send to that one participant.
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

    [RelayCommand]
    [InterceptCommand]
    private async Task PickMicrophoneDeviceAsync() => await ConnectDeviceAsync(SelectedMicrophoneDevice, MicrophoneDeviceState is DeviceState.Muted ? true : null);

    [RelayCommand]
    [InterceptCommand]
    private async Task PickSpeakerDeviceAsync() => await ConnectDeviceAsync(SelectedSpeakerDevice);

    [RelayCommand]
    [InterceptCommand]
    private Task OpenDevicePrivacySettingsAsync(object? param)
    {
        // Only Camera and Microphone map to Windows privacy settings pages; any other parsed type,
        // such as Speaker, throws DeviceTypeNotSupportedException before anything is launched.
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
    /// True only when the operating system supports graphics capture sessions.
    /// </summary>
    private bool CanToggleSendPresentationInitiated() => GraphicsCaptureSession.IsSupported();

    /// <summary>
    /// True while Connected or Reconnecting; every other connection state yields false.
    /// </summary>
    private bool CanLeave() => ConnectionState is ConnectionState.Connected or
                                                   ConnectionState.Reconnecting;

    /// <summary>
    /// Stricter than CanLeave: Reconnecting yields false here.
    /// </summary>
    private bool CanResize() => ConnectionState == ConnectionState.Connected;

    /// <summary>
    /// Declared async void, so callers cannot await completion or observe when the device lists are
    /// ready.
    /// </summary>
    public async void ReloadMediaDevicesAsync()
    {
        // The repository is resolved inside a scope created for this call rather than held by the
        // view model.
        await serviceProvider.RunInScopeAsync<IDeviceRepository>(async repo =>
                                                                 {
                                                                     var devices = await repo.GetAllAsync();
                                                                     // When the repository returns no devices, nothing
                                                                     // changes: the existing collections, selections and
                                                                     // connections stay as they were.
                                                                     if (devices.HasAny())
                                                                     {
                                                                         var cameraDevices = devices.GetAll(MediaType.Camera);
                                                                         var microphoneDevices = devices.GetAll(MediaType.Microphone);
                                                                         var speakerDevices = devices.GetAll(MediaType.Speaker);

                                                                         // The collections are replaced with new instances
                                                                         // rather than updated in place.
                                                                         CameraDevices = cameraDevices.ToObservableRangeCollection();
                                                                         MicrophoneDevices = microphoneDevices.ToObservableRangeCollection();
                                                                         SpeakerDevices = speakerDevices.ToObservableRangeCollection();

                                                                         // FirstOrDefault leaves a selection null when no
                                                                         // device of that kind exists; setting the camera
                                                                         // also notifies its dependent properties.
                                                                         SelectedCameraDevice = cameraDevices.FirstOrDefault();
                                                                         SelectedMicrophoneDevice = microphoneDevices.FirstOrDefault();
                                                                         SelectedSpeakerDevice = speakerDevices.FirstOrDefault();
                                                                         // Connections run one after another in the order
                                                                         // camera, microphone, speaker. If an earlier one
                                                                         // throws DeviceNotAvailableException, the later ones
                                                                         // are not attempted.
                                                                         try
                                                                         {
                                                                             await ConnectCameraDeviceAsync();
                                                                             await ConnectMicrophoneDeviceAsync();
                                                                             await ConnectSpeakerDeviceAsync();
                                                                         }
                                                                         catch (DeviceNotAvailableException e)
                                                                         {
                                                                             // Ending the conference is requested through the
                                                                             // messenger first, then an error info bar is shown
                                                                             // whose text combines the exception message with the
                                                                             // localized failure text.
                                                                             WeakReferenceMessenger.Default.Send(new ForceEndConferenceMessage());
                                                                             InteractionService.DisplayInfoBar(WinClient.Presentation.Utilities.Extensions.ResourceExtensions.GetLocalized("Conference_ConnectDevicesFailedMessage"), $"{e.Message}. {WinClient.Presentation.Utilities.Extensions.ResourceExtensions.GetLocalized("Conference_ConnectDevicesFailedMessage")}", InfoBarSeverity.Error);
                                                                         }
                                                                     }
                                                                 });
    }
}
