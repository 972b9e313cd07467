/*
 * Handles the conference page's commands. Size changes of the self, main and presentation video
 * surfaces, and the page's aspect ratio, go to the meeting orchestrator. Mute and unmute calls go
 * to the device orchestrator. The remaining commands flip layout flags for the presentation and
 * participant panels. Leaving marks the conference not ready, restores the microphone if it is
 * muted and unmuting is allowed, then closes the devices and leaves the meeting, awaiting each
 * step in turn.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal;
using WinClient.Core.Contracts.Localization;
using WinClient.Core.Contracts.Logging;
using WinClient.Core.Contracts.Navigation;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Settings;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain.Entities;
using WinClient.Domain.Enums;
using WinClient.Domain.Options;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Widgets;
using Windows.Graphics;
using Windows.System;

namespace WinClient.Presentation.ViewModels.Pages.Main;

public partial class ConferenceViewModel : PulseBasePageViewModel, IRecipient<ReceivePresentationClosedMessage>, IRecipient<SendPresentationStoppedMessage>, IRecipient<ConferenceLeavedMessage>, IRecipient<ConferencePreviewSwappedMessage>, IRecipient<ReloadDevicesMessage>, IRecipient<ConferenceSettingsClosedMessage>, IRecipient<ConferenceStatisticsOpenedMessage>, IRecipient<OrientationChangedMessage>, IDisposable
{
    [RelayCommand]
    private void ResizeSelfPrimary(SizeInt32 size) => meetingOrchestrator.ResizeVideoHandle(VideoType.VideoSelf, size.Width, size.Height);

    [RelayCommand]
    private void ResizeMainVideo(SizeInt32 size) => meetingOrchestrator.ResizeVideoHandle(VideoType.VideoMain, size.Width, size.Height);

    [RelayCommand]
    private void ResizePreso(SizeInt32 size) => meetingOrchestrator.ResizeVideoHandle(VideoType.Preso, size.Width, size.Height);

    /// <summary>
    /// Passes the new width and height from the size-changed event; the command runs only while
    /// CanResize allows it.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanResize))]
    private Task ResizeAsync(SizeChangedEventArgs args)
    {
        return meetingOrchestrator.SetAspectRatioAsync(args.NewSize.Width, args.NewSize.Height);
    }

    [InterceptCommand]
    [RelayCommand]
    private void ToggleFullScreen()
    {
        // The returned task is discarded, so the command completes without waiting for the message
        // to be handled.
        _ = SendMessageAsync(new FullScreenSwitchedMessage());
    }

    [InterceptCommand]
    [RelayCommand(CanExecute = nameof(CanLeave))]
    private async Task LeaveAsync(bool redirect)
    {
        logger.LogInfo("Leaving the meeting...");

        // let the remaining messaging be handled by Conference factory
        conference!.IsReady = false;

        // Leave command must be async and wait for the webrtc session to stop
        if (MicrophoneMuted && (ParticipantViewModel.SelfParticipant?.CanUnmute ?? false))
        {
            await TemporarilyUnmuteAudioAsync(); // restore the user unmuted state
        }

        // Devices are closed and awaited before the orchestrator leaves the conference, and both
        // finish before any redirect message is sent.
        await deviceOrchestrator!.CloseDevicesAsync();
        await meetingOrchestrator!.LeaveConferenceAsync();

        if (redirect)
        {
            // notify the  Shell to display the Welcome page
            await SendMessageAsync(new ConferenceLeavedMessage());
        }
    }

    [InterceptCommand]
    [RelayCommand]
    private void MuteUnmuteAudio()
    {
        // Muting always goes through when the device is unmuted, but unmuting needs the self
        // participant's CanUnmute. For example, a muted device with CanUnmute false, or with no
        // self participant, leaves everything unchanged.
        if (!SelectedMicrophoneDevice!.IsMuted() || (ParticipantViewModel.SelfParticipant?.CanUnmute ?? false))
        {
            // only allow unmute if mute all call was not initiated
            MicrophoneMuted = !MicrophoneMuted;
            _ = deviceOrchestrator!.ToggleDeviceMutedAsync(SelectedMicrophoneDevice!.Uid, MicrophoneMuted);
        }
    }

    [InterceptCommand]
    [RelayCommand]
    private Task TemporarilyMuteAudioAsync()
    {
        // Only the remembered flag is updated here; MicrophoneMuted itself is not changed, since
        // only the device is muted.
        MicrophonePreviousState = MicrophoneMuted;  // preserve the state
        return deviceOrchestrator!.MuteDeviceAsync(SelectedMicrophoneDevice!.Uid);
    }

    [InterceptCommand]
    [RelayCommand]
    private Task TemporarilyUnmuteAudioAsync()
    {
        // Unlike MuteUnmuteAudio, a missing self participant falls back to true, so unmuting is
        // attempted.
        if (ParticipantViewModel.SelfParticipant?.CanUnmute ?? true)
        {
            return deviceOrchestrator!.UnmuteDeviceAsync(SelectedMicrophoneDevice!.Uid);
        }

        return Task.CompletedTask;
    }

    [InterceptCommand]
    [RelayCommand]
    private void MuteUnmuteVideo()
    {
        CameraMuted = !CameraMuted;
        // There is no permission check for the camera. The flag flips first and its new value is
        // sent without awaiting.
        _ = deviceOrchestrator!.ToggleDeviceMutedAsync(SelectedCameraDevice!.Uid, CameraMuted);
    }

    [InterceptCommand]
    [RelayCommand]
    private void ToggleReceivePresentationExpanded()
    {
        ReceivePresentationExpanded = !ReceivePresentationExpanded;
    }

    [InterceptCommand]
    [RelayCommand]
    private void ToggleReceivePresentationSwapped(int panelRow)
    {
        // only row 0 can be swapped
        if (panelRow == 0)
        {
            ReceivePresentationSwapped = !ReceivePresentationSwapped;
        }
    }

    [InterceptCommand]
    [RelayCommand]
    private void ToggleReceivePresentationDetached()
    {
        ReceivePresentationDetached = !ReceivePresentationDetached;
    }

    [InterceptCommand]
    [RelayCommand]
    private void ToggleParticipantExpanded()
    {
        ParticipantsExpanded = !ParticipantsExpanded;
        // Opening participants clears chat, because true and not true gives false; closing
        // participants leaves chat as it was.
        ChatExpanded &= !ParticipantsExpanded; // collapse chat
    }
}
