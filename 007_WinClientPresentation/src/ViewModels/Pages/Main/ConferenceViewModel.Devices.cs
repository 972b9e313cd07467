/*
 * Handles the conference page's device and presentation work: muting and unmuting the microphone,
 * confirming external links, releasing videos and connecting the camera, microphone and speaker
 * based on the selected media option. Orientation messages become main-video rotation actions,
 * plus presentation rotation actions while the user is sharing. ConnectSelfViewAsync and
 * DisconnectSelfViewAsync start and stop desktop sharing in mirrored order. They set and clear the
 * SendPresentationStarted and PreviewSwapped flags that other handlers read.
 */
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Options;
using Microsoft.UI;
using Quabelix.PulseSharp.Api.Domain.Enums;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Domain.Entities;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Views.Pages;

namespace WinClient.Presentation.ViewModels.Pages.Main;

public partial class ConferenceViewModel : PulseBasePageViewModel, IRecipient<ReceivePresentationClosedMessage>, IRecipient<SendPresentationStoppedMessage>,
                                   IRecipient<ConferenceLeavedMessage>, IRecipient<ConferencePreviewSwappedMessage>, IRecipient<ReloadDevicesMessage>,
                                   IRecipient<ConferenceSettingsClosedMessage>, IRecipient<ConferenceStatisticsOpenedMessage>,
                                   IRecipient<OrientationChangedMessage>, IDisposable
{
    private async Task ToggleMicrophoneMutedDesktopAsync()
    {
        // Skips in presentation mode or when the microphone is not active. The true argument
        // mutes, and the mobile path passes false to unmute.
        if (SelectedMediaOption != MediaOption.Preso && SelectedMicrophoneDevice?.IsActive() == true)
            await deviceOrchestrator.ToggleDeviceMutedAsync(SelectedMicrophoneDevice.Uid, true);
    }
    private async Task UnmuteMicrophoneMobileAsync()
    {
        // A null device or null SelfParticipant makes the comparison false, so nothing happens.
        // Unmuting also requires the participant's CanUnmute permission.
        if (SelectedMediaOption != MediaOption.Preso && SelectedMicrophoneDevice?.IsMuted() == true && ParticipantViewModel.SelfParticipant?.CanUnmute == true)
            await deviceOrchestrator.ToggleDeviceMutedAsync(SelectedMicrophoneDevice.Uid, false);
    }
    private async Task ShowPopupAsync(Uri linkUrl)
    {
        // Fills the localized title's placeholder with the configured application name.
        var message = WinClient.Presentation.Utilities.Extensions.ResourceExtensions.GetLocalized("Conference_ExternalLinkModalTitle").FormatWith(settings.ApplicationName);
        var continueResult = await InteractionService.DisplayExternalLinkConfirmDialogAsync(message, linkUrl).ConfigureAwait(false);
        // The link opens only after the user confirms the dialog. Because of
        // ConfigureAwait(false), the launch may run off the UI thread.
        if (continueResult)
            await global::Windows.System.Launcher.LaunchUriAsync(linkUrl);
    }
    /// <summary>
    /// Releases the main and presentation videos, which the meeting pages acquire; the self view
    /// stays with MeetingOrchestrator, which acquires it at start.
    /// </summary>
    public async Task ReleaseVideoAsync()
    {
        // Awaited one after the other, so the presentation video is released only after the main
        // video.
        await ReleaseVideoAsync(VideoType.Main);
        await ReleaseVideoAsync(VideoType.Preso);
    }
    /// <summary>
    /// Only the Video option uses the camera. The microphone and speaker are connected for both Video
    /// and Audio.
    /// </summary>
    private async Task ConnectCameraDeviceAsync()
    {
        if (SelectedMediaOption.Is(MediaOption.Video))
            await ConnectDeviceAsync(SelectedCameraDevice, CameraMuted);
    }
    private async Task ConnectMicrophoneDeviceAsync()
    {
        // With the Preso option none of the three devices is connected. Unlike the speaker, the
        // camera and microphone are connected together with their current muted state.
        if (SelectedMediaOption.IsOneOf(MediaOption.Video, MediaOption.Audio))
            await ConnectDeviceAsync(SelectedMicrophoneDevice, MicrophoneMuted);
    }
    private async Task ConnectSpeakerDeviceAsync()
    {
        if (SelectedMediaOption.IsOneOf(MediaOption.Video, MediaOption.Audio))
            await ConnectDeviceAsync(SelectedSpeakerDevice);
    }
    public async void Receive(OrientationChangedMessage message)
    {
        // For example, Portrait maps to RotateMain90. Any other value throws, and since this
        // handler is async void, the exception is not returned to the sender.
        var mainAction = message.MainOrientation switch
        {
            Orientation.Landscape => MeetingAction.RotateMain0,
            Orientation.Portrait => MeetingAction.RotateMain90,
            Orientation.LandscapeFlipped => MeetingAction.RotateMain180,
            Orientation.PortraitFlipped => MeetingAction.RotateMain270,
            _ => throw new OrientationNotSupportedException(message.MainOrientation)
        };
        await meetingOrchestrator.ExecuteActionAsync(mainAction);

        // Presentation rotation is sent only while this view is sharing, as flagged by
        // ConnectSelfViewAsync.
        if (SendPresentationStarted)
        {
            var presoAction = message.PresoOrientation switch
            {
                Orientation.Landscape => MeetingAction.RotatePresentation0,
                Orientation.Portrait => MeetingAction.RotatePresentation90,
                Orientation.LandscapeFlipped => MeetingAction.RotatePresentation180,
                Orientation.PortraitFlipped => MeetingAction.RotatePresentation270,
                _ => throw new OrientationNotSupportedException(message.PresoOrientation)
            };
            await meetingOrchestrator.ExecuteActionAsync(presoAction);
        }
    }
    public async Task ConnectSelfViewAsync(DisplayDto displayDto)
    {
        // The flags are set before the session opens, so orientation messages that arrive during
        // connection also rotate the presentation.
        SendPresentationStarted = true;
        PreviewSwapped = true;
        // ConfigureAwait(false) lets ConnectDesktopAsync continue on a thread-pool thread.
        await meetingOrchestrator.OpenSessionAsync(DataSessionType.Presentation).ConfigureAwait(false);
        await meetingOrchestrator.ConnectDesktopAsync(displayDto);
    }
    public async Task DisconnectSelfViewAsync()
    {
        // Reverses the connect order: the desktop is detached before its presentation session
        // closes, and the flags are cleared last.
        await meetingOrchestrator.DisconnectDesktopAsync();
        await meetingOrchestrator.CloseSessionAsync(DataSessionType.Presentation);
        PreviewSwapped = false;
        SendPresentationStarted = false;
    }
}
