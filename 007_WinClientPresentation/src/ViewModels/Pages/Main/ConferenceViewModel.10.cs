using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Options;
using Microsoft.UI;
using Quabelix.PulseSharp.Api.Domain.Enums;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Diagnostics;
using WinClient.Core.Contracts.Notification;
using WinClient.Core.Contracts.Orchestrator;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.WinUI;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.UseCase.Bootstrapper;
using WinClient.Core.UseCase.SplashScreen;
using WinClient.Domain.Entities;
using WinClient.Domain.Enums;
using WinClient.Presentation.Bootstrapper;
using WinClient.Presentation.Utilities;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.ViewModels.Dialogs.Content;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Panels;
using WinClient.Presentation.ViewModels.Panels.Ext;
using WinClient.Presentation.ViewModels.Panels.Grid;
using WinClient.Presentation.ViewModels.Panels.Stage;
using WinClient.Presentation.Views.Pages;
using Conference = WinClient.Domain.Entities.Conference;

namespace WinClient.Presentation.ViewModels.Pages.Main;

public partial class ConferenceViewModel : PulseBasePageViewModel, IRecipient<ReceivePresentationClosedMessage>, IRecipient<SendPresentationStoppedMessage>,
                                   IRecipient<ConferenceLeavedMessage>, IRecipient<ConferencePreviewSwappedMessage>, IRecipient<ReloadDevicesMessage>,
                                   IRecipient<ConferenceSettingsClosedMessage>, IRecipient<ConferenceStatisticsOpenedMessage>,
                                   IRecipient<OrientationChangedMessage>, IDisposable
{
    /// <summary>
    /// The desktop toggle flips mute both ways but does nothing when there is no media or the
    /// microphone is not active.
    /// </summary>
    private async Task ToggleMicrophoneMutedDesktopAsync()
    {
        if (SelectedMediaOption != MediaOption.None && SelectedMicrophoneDevice?.IsActive() == true)
            await deviceOrchestrator.ToggleDeviceMutedAsync(SelectedMicrophoneDevice.Uid, true);
    }
    /// <summary>
    /// The mobile path only unmutes, and only when the microphone is muted and the self participant
    /// is allowed to unmute.
    /// </summary>
    private async Task UnmuteMicrophoneMobileAsync()
    {
        if (SelectedMediaOption != MediaOption.None && SelectedMicrophoneDevice?.IsMuted() == true && ParticipantViewModel.SelfParticipant?.CanUnmute == true)
            await deviceOrchestrator.ToggleDeviceMutedAsync(SelectedMicrophoneDevice.Uid, false);
    }
    /// <summary>
    /// The link opens only if the user confirms. ConfigureAwait(false) means the launch call may
    /// run off the UI thread.
    /// </summary>
    private async Task ShowPopupAsync(Uri linkUrl)
    {
        var message = WinClient.Presentation.Utilities.Extensions.ResourceExtensions.GetLocalized("Conference_ExternalLinkModalTitle").FormatWith(settings.ApplicationName);
        var continueResult = await InteractionService.DisplayExternalLinkConfirmDialogAsync(message, linkUrl).ConfigureAwait(false);
        if (continueResult)
            await global::Windows.System.Launcher.LaunchUriAsync(linkUrl);
    }
    /// <summary>
    /// Releases the local video first, then the presentation video.
    /// </summary>
    public async Task ReleaseVideoAsync()
    {
        await ReleaseVideoAsync(VideoType.Local);
        await ReleaseVideoAsync(VideoType.Preso);
    }
    /// <summary>
    /// Only the WebRtc mode uses the camera. The microphone and speaker are connected in both Both
    /// and WebRtc.
    /// </summary>
    private async Task ConnectCameraDeviceAsync()
    {
        if (SelectedMediaOption.Is(MediaOption.WebRtc))
            await ConnectDeviceAsync(SelectedCameraDevice, CameraMuted);
    }
    private async Task ConnectMicrophoneDeviceAsync()
    {
        if (SelectedMediaOption.IsOneOf(MediaOption.Both, MediaOption.WebRtc))
            await ConnectDeviceAsync(SelectedMicrophoneDevice, MicrophoneMuted);
    }
    private async Task ConnectSpeakerDeviceAsync()
    {
        if (SelectedMediaOption.IsOneOf(MediaOption.Both, MediaOption.WebRtc))
            await ConnectDeviceAsync(SelectedSpeakerDevice);
    }
    /// <summary>
    /// Async void, so callers cannot await it and any exception other than
    /// DeviceNotAvailableException is not returned to them. When the repository returns no devices,
    /// the current lists and selections stay as they are.
    /// </summary>
    public async void ReloadMediaDevicesAsync()
    {
        await serviceProvider.RunInScopeAsync<IDeviceRepository>(async repo =>
                                                                 {
                                                                     var devices = await repo.GetAllAsync();
                                                                     if (devices.HasAny())
                                                                     {
                                                                         var cameraDevices = devices.GetAll(MediaType.Camera);
                                                                         var microphoneDevices = devices.GetAll(MediaType.Microphone);
                                                                         var speakerDevices = devices.GetAll(MediaType.Speaker);

                                                                         CameraDevices = cameraDevices.ToObservableRangeCollection();
                                                                         MicrophoneDevices = microphoneDevices.ToObservableRangeCollection();
                                                                         SpeakerDevices = speakerDevices.ToObservableRangeCollection();

                                                                         // Each list's first device becomes the selection, so
                                                                         // any earlier choice is replaced on reload. An empty
                                                                         // list yields null.
                                                                         SelectedCameraDevice = cameraDevices.FirstOrDefault();
                                                                         SelectedMicrophoneDevice = microphoneDevices.FirstOrDefault();
                                                                         SelectedSpeakerDevice = speakerDevices.FirstOrDefault();
                                                                         // The devices connect one after another in a fixed
                                                                         // order. A DeviceNotAvailableException stops the
                                                                         // remaining connections, ends the conference and
                                                                         // shows an error bar.
                                                                         try
                                                                         {
                                                                             await ConnectCameraDeviceAsync();
                                                                             await ConnectMicrophoneDeviceAsync();
                                                                             await ConnectSpeakerDeviceAsync();
                                                                         }
                                                                         catch (DeviceNotAvailableException e)
                                                                         {
                                                                             WeakReferenceMessenger.Default.Send(new ForceEndConferenceMessage());
                                                                             InteractionService.DisplayInfoBar(WinClient.Presentation.Utilities.Extensions.ResourceExtensions.GetLocalized("Conference_ConnectDevicesFailedMessage"), $"{e.Message}. {WinClient.Presentation.Utilities.Extensions.ResourceExtensions.GetLocalized("Conference_ConnectDevicesFailedMessage")}", InfoBarSeverity.Error);
                                                                         }
                                                                     }
                                                                 });
    }
    /// <summary>
    /// Always applies the main rotation first. The presentation rotation is applied only while this
    /// client is sending a presentation. Because this is async void, an unknown orientation throws
    /// OrientationNotSupportedException out of the handler instead of to the sender.
    /// </summary>
    public async void Receive(OrientationChangedMessage message)
    {
        var mainAction = message.MainOrientation switch
        {
            Orientation.Landscape => MeetingAction.MainOrientationLandscape,
            Orientation.Portrait => MeetingAction.MainOrientationPortrait,
            Orientation.LandscapeFlipped => MeetingAction.MainOrientationLandscapeFlipped,
            Orientation.PortraitFlipped => MeetingAction.MainOrientationPortraitFlipped,
            _ => throw new OrientationNotSupportedException(message.MainOrientation)
        };
        await meetingOrchestrator.ExecuteActionAsync(mainAction);

        if (SendPresentationStarted)
        {
            var presoAction = message.PresoOrientation switch
            {
                Orientation.Landscape => MeetingAction.PresoOrientationLandscape,
                Orientation.Portrait => MeetingAction.PresoOrientationPortrait,
                Orientation.LandscapeFlipped => MeetingAction.PresoOrientationLandscapeFlipped,
                Orientation.PortraitFlipped => MeetingAction.PresoOrientationPortraitFlipped,
                _ => throw new OrientationNotSupportedException(message.PresoOrientation)
            };
            await meetingOrchestrator.ExecuteActionAsync(presoAction);
        }
    }
    /// <summary>
    /// Marks sharing as started and swaps the preview before any await, so an orientation change
    /// that arrives while the presentation session is still opening already sends the presentation
    /// rotation as well.
    /// </summary>
    public async Task ConnectSelfViewAsync(DisplayDto displayDto)
    {
        SendPresentationStarted = true;
        PreviewSwapped = true;
        // The presentation data session is opened before the desktop is connected, because the
        // desktop stream is sent over that session.
        await meetingOrchestrator.OpenSessionAsync(DataSessionType.Presentation).ConfigureAwait(false);
        await meetingOrchestrator.ConnectDesktopAsync(displayDto);
    }
    /// <summary>
    /// Undoes ConnectSelfViewAsync in reverse order: the desktop stream is disconnected before its
    /// presentation session is closed, and the flags are cleared only after both awaits complete,
    /// so rotation keeps covering the presentation until teardown is done.
    /// </summary>
    public async Task DisconnectSelfViewAsync()
    {
        await meetingOrchestrator.DisconnectDesktopAsync();
        await meetingOrchestrator.CloseSessionAsync(DataSessionType.Presentation);
        PreviewSwapped = false;
        SendPresentationStarted = false;
    }
}
