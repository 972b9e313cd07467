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
    private Task DeviceOrchestrator_DeviceBusyAsync(DeviceBusyEventArgs args)
    {
        return DispatchAsync(() =>
        {
            switch (args.Type)
            {
                case DeviceType.Camera:
                {
                    // Only the currently selected device is marked, and the Uid must match. For
                    // speakers, no property-change notification is raised.
                    if (SelectedCameraDevice?.Uid == args.Uid)
                    {
                        SelectedCameraDevice.State = DeviceState.Busy;
                        OnPropertyChanged(nameof(CameraDeviceState));
                    }
                    break;
                }
                case DeviceType.Microphone:
                {
                    if (SelectedMicrophoneDevice?.Uid == args.Uid)
                    {
                        SelectedMicrophoneDevice.State = DeviceState.Busy;
                        OnPropertyChanged(nameof(MicrophoneDeviceState));
                    }
                    break;
                }
                case DeviceType.Speaker:
                {
                    if (SelectedSpeakerDevice?.Uid == args.Uid)
                    {
                        SelectedSpeakerDevice.State = DeviceState.Busy;
                    }
                    break;
                }
                default:
                {
                    break;
                }
            }
        });
    }

    private Task DeviceOrchestrator_DeviceFaultedAsync(DeviceFaultedEventArgs args)
    {
        return DispatchAsync(() =>
        {
            switch (args.Type)
            {
                case DeviceType.Camera:
                {
                    // A fault marks the selected device as Warning rather than Busy. Notifications
                    // follow the same rules as for busy devices.
                    if (SelectedCameraDevice?.Uid == args.Uid)
                    {
                        SelectedCameraDevice.State = DeviceState.Warning;
                        OnPropertyChanged(nameof(CameraDeviceState));
                    }
                    break;
                }
                case DeviceType.Microphone:
                {
                    if (SelectedMicrophoneDevice?.Uid == args.Uid)
                    {
                        SelectedMicrophoneDevice.State = DeviceState.Warning;
                        OnPropertyChanged(nameof(MicrophoneDeviceState));
                    }
                    break;
                }
                case DeviceType.Speaker:
                {
                    if (SelectedSpeakerDevice?.Uid == args.Uid)
                    {
                        SelectedSpeakerDevice.State = DeviceState.Warning;
                    }
                    break;
                }
                default:
                {
                    break;
                }
            }
        });
    }

    /// <summary>
    /// The timer callback is async void, so an exception from the statistics call is not observed
    /// by the caller. A null result skips the refresh.
    /// </summary>
    private async void StatisticsTimerTicked(object? state)
    {
        MediaStatistics? statistics = await meetingOrchestrator.GetMediaStatisticsAsync();
        if (statistics != null)
        {
            await DispatchAsync(() => StatisticsViewModel.RefreshStatistics(statistics));
        }
    }

    private void OnConnectionChanged(ConnectionChangedEventArgs args)
    {
        _ = DispatchAsync(() =>
        {
            ConnectionState = args.State;
            connectionType = args.Type;
        });

        // Only a disconnect that arrives while LeaveCommand is not running is treated as
        // unexpected. Without the IsRunning check, the disconnect raised by our own LeaveAsync
        // would show the toast and call Leave a second time.
        if (args.State == ConnectionState.Disconnected && !LeaveCommand.IsRunning)
        {
            // the disconnect did not originate by calling LeaveAsync()
            // navigate back to Welcome page and notify the user:
            _ = toastService.DisplayInfoMessageAsync("Conference_DisconnectedMessage".GetLocalized());
            // Passing true makes LeaveAsync send ConferenceLeavedMessage, so the shell returns to
            // the Welcome page.
            _ = DispatchAsync(() => LeaveCommand.ExecuteAsync(true));
        }
    }

    private void OnConferenceUpdated(ConferenceUpdatedEventArgs args)
    {
        _ = DispatchAsync(async () =>
        {
            MeetingLocked = args.Status.Locked;
            GuestsMuted = args.Status.GuestsMuted;
            GuestsCanUnmute = args.Status.GuestsCanUnmute;

            // conference and meetingOrchestrator must be non-null here. The chat flag is awaited
            // inside the dispatched lambda, so RefreshControls runs after that await.
            ParticipantViewModel.RefreshControls(
                conferenceType: conference!.Type,
                connectionType: connectionType,
                hasDirectMedia: args.Status.DirectMedia,
                hasStarted: args.Status.Started,
                hasGuestsMuted: args.Status.GuestsMuted,
                hasGuestsUnmute: args.Status.GuestsCanUnmute,
                hasChat: await meetingOrchestrator!.GetChatEnabledAsync()
            );
        });
    }

    private void OnLayoutUpdated(LayoutUpdatedEventArgs args)
    {
        _ = DispatchAsync(() =>
        {
            Layout = args.Layout.HostLayout;
        });
    }

    private void OnMessageReceived(MessageReceivedEventArgs args)
    {
        // The sender is looked up off the dispatcher in the current participant list. Messages
        // from a sender not yet in that list are dropped. SingleOrDefault throws if two
        // participants share a Uid.
        var participant = ParticipantViewModel.MeetingParticipants.SingleOrDefault(p => p.Uid == args.SenderUid);
        if (participant != null)
        {
            _ = DispatchAsync(() =>
            {
                if (args.Direct)
                {
                    ChatViewModel.AddOneMessage(participant.Uid, participant.Uid, participant.Name, args.Message, sentSelf: false);
                }
                else
                {
                    ChatViewModel.AddAllMessage(participant.Uid, participant.Name, args.Message, sentSelf: false);
                }

                // A message counts as unread only while the chat panel is collapsed. An expanded
                // panel clears the flag on every incoming message.
                ChatUnread = !ChatExpanded;
            });
        }
    }

    private void OnRemoteDisconnected(RemoteDisconnectedEventArgs args)
    {
        _ = toastService.DisplayInfoMessageAsync(args.Reason);
        _ = DispatchAsync(() => LeaveCommand.ExecuteAsync(true));
    }

    private void OnPresentationStarted(PresentationStartedEventArgs args)
    {
        _ = DispatchAsync(() =>
        {
            // An incoming presentation ends our own outgoing share first, so only one presentation
            // is active at a time.
            if (SendPresentationStarted)
            {
                StopSharingCommand.Execute(null);
            }

            ReceivePresentationStarted = true;
        });
    }

    private void OnPresentationStopped(PresentationStoppedEventArgs args)
    {
        _ = DispatchAsync(() =>
        {
            // All receive-presentation view flags are reset so a later presentation opens in the
            // default, non-expanded, attached state.
            ReceivePresentationStarted = false;
            ReceivePresentationExpanded = false;
            ReceivePresentationDetached = false;
        });
    }

    private Task OnParticipantsUpdatedAsync(ParticipantsUpdatedEventArgs args)
    {
        // The participant models are built off the UI thread and only the list refresh is
        // dispatched. They use the current GuestsCanUnmute value.
        var activeParticipants = args.Participants
                                     .Where(p => p.IsActive)
                                     .Select(p => meetingOrchestrator.ToParticipant(p, GuestsCanUnmute))
                                     .ToList();
        // The chat list leaves out the local participant and anyone without direct chat support.
        var chatParticipants = args.Participants
                                   .Where(p => !p.IsLocal && p.SupportsDirectChat)
                                   .Select(p => meetingOrchestrator.ToParticipant(p, GuestsCanUnmute))
                                   .ToList();

        return DispatchAsync(() =>
        {
            ParticipantViewModel.RefreshParticipants(activeParticipants);
            ChatViewModel.RefreshConversations(chatParticipants);
        });
    }

    private Task OnSpeakerParticipantsUpdatedAsync(SpeakerParticipantsUpdatedEventArgs args)
    {
        return DispatchAsync(() =>
        {
            ParticipantViewModel.RefreshSpeakerParticipants(args.Participants);
        });
    }

    private Task OnParticipantRefreshedAsync(ParticipantRefreshedEventArgs args)
    {
        // we want to listen for very specific property changes
        if (HandRaised != args.Participant.BuzzTime.HasValue)
        {
            return DispatchAsync(() => HandRaised = args.Participant.BuzzTime.HasValue);
        }
        else if (ChatViewModel.OneModeEnabled != args.Participant.SupportsDirectChat)
        {
            return DispatchAsync(() => ChatViewModel.OneModeEnabled = args.Participant.SupportsDirectChat);
        }

        return Task.CompletedTask;
    }

    private Task OnParticipantCreatedAsync(ParticipantCreatedEventArgs args)
    {
        return DispatchAsync(() =>
        {
            // append information line to chat list
            ParticipantModel? participant = ParticipantViewModel.MeetingParticipants.SingleOrDefault(p => p.Uid == args.Uid);
            if (participant != null)
            {
                ChatViewModel.AddInformation(participant.Uid, participant.Name, added: true);
            }
        });
    }

    private Task OnParticipantDeletedAsync(ParticipantDeletedEventArgs args)
    {
        return DispatchAsync(() =>
        {
            // append information line to chat list
            ParticipantModel? participant = ParticipantViewModel.MeetingParticipants.SingleOrDefault(p => p.Uid == args.Uid);
            if (participant != null)
            {
                ChatViewModel.AddInformation(participant.Uid, participant.Name, added: false);
            }
        });
    }

    private Task OnRoomPreTransferredAsync(RoomPreTransferredEventArgs args)
    {
        return InteractionService.DisplayRoomTransferDialogAsync(args.RoomName);
    }

    private void OnRoomPostTransferred(RoomPostTransferredEventArgs e)
    {

    }

    /// <summary>
    /// The dispatch is awaited with ConfigureAwait(false), so the dialog call may continue on a
    /// thread-pool thread. The returned bool is the user's answer, and the dialog is built with OK
    /// and Cancel buttons.
    /// </summary>
    private async Task<bool> OnAudioUnmuteApprovalRequestedAsync(AudioUnmuteApprovalRequestedEventArgs args)
    {
        await DispatchAsync(() =>
        {
            // The preview swap is reset on the UI thread before the dialog opens.
            PreviewSwapped = false;
        }).ConfigureAwait(false);

        string? title = "Conference_AudioUnmuteModalTitle".GetLocalized();
        string? message = "Conference_AudioUnmuteModalDescription".GetLocalized();

        return await InteractionService.DisplayConfirmDialogAsync(title, message, DialogButton.OK | DialogButton.Cancel);
    }

    private void OnAudioMuteStateChanged(AudioMuteStateChangedEventArgs args)
    {
        ParticipantModel? selfParticipant = ParticipantViewModel.SelfParticipant;
        if (selfParticipant != null)
        {
            _ = DispatchAsync(() =>
            {
                selfParticipant.IsServerAudioMuted = args.ServerMuted;
                // Both the participant's client-muted flag and MicrophoneMuted take the reported
                // client state, so the toolbar follows mutes made elsewhere.
                selfParticipant.IsClientAudioMuted = MicrophoneMuted = args.ClientMuted;
            });
        }

        // display the Toast notification for _All Muted_ by participants
        if (args.ServerMuted)
        {
            string? title = "Microphone_MuteErrorTitle".GetLocalized();
            string? message = "Microphone_MuteErrorSubtitle".GetLocalized();
            // The subtitle is appended only when guests may unmute themselves. For example, with
            // GuestsCanUnmute false, only the title is shown.
            _ = toastService.DisplayInfoMessageAsync(title + (GuestsCanUnmute ? " " + message : string.Empty));
        }
    }

    [RelayCommand]
    private void ResizeSelfPrimary(SizeInt32 size) => meetingOrchestrator.ResizeVideoHandle(VideoType.VideoSelf, size.Width, size.Height);

    [RelayCommand]
    private void ResizeMainVideo(SizeInt32 size) => meetingOrchestrator.ResizeVideoHandle(VideoType.VideoMain, size.Width, size.Height);

    [RelayCommand]
    private void ResizePreso(SizeInt32 size) => meetingOrchestrator.ResizeVideoHandle(VideoType.Preso, size.Width, size.Height);

    [RelayCommand(CanExecute = nameof(CanResize))]
    private Task ResizeAsync(SizeChangedEventArgs args)
    {
        // The aspect ratio is taken from the new control size, for example 1280 by 720.
        return meetingOrchestrator.SetAspectRatioAsync(args.NewSize.Width, args.NewSize.Height);
    }

    [InterceptCommand]
    [RelayCommand]
    private void ToggleFullScreen()
    {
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

        // Devices are closed before the conference is left. LeaveAsync awaits both before the
        // shell is notified.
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
        // Toggling is allowed when the microphone is not muted, or when the self participant may
        // unmute. A missing self participant counts as not allowed, so a muted microphone stays
        // muted after a mute-all.
        if (!SelectedMicrophoneDevice!.IsMuted() || (ParticipantViewModel.SelfParticipant?.CanUnmute ?? false))
        {
            // only allow unmute if mute all call was not initiated
            MicrophoneMuted = !MicrophoneMuted;
            // The flag is flipped first and the device call is fire-and-forget. A failed device
            // toggle leaves MicrophoneMuted out of step with the device.
            _ = deviceOrchestrator!.ToggleDeviceMutedAsync(SelectedMicrophoneDevice!.Uid, MicrophoneMuted);
        }
    }

    [InterceptCommand]
    [RelayCommand]
    private Task TemporarilyMuteAudioAsync()
    {
        // The current mute state is saved so it can be restored after a push-to-talk style
        // temporary mute.
        MicrophonePreviousState = MicrophoneMuted;  // preserve the state
        return deviceOrchestrator!.MuteDeviceAsync(SelectedMicrophoneDevice!.Uid);
    }

    [InterceptCommand]
    [RelayCommand]
    private Task TemporarilyUnmuteAudioAsync()
    {
        // This differs from MuteUnmuteAudio: a missing self participant counts as allowed here.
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
        // The state is flipped before the device call, which is not awaited.
        CameraMuted = !CameraMuted;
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
        // Compound AND keeps the panels exclusive. Opening participants forces chat closed, while
        // closing participants leaves chat as it was.
        ChatExpanded &= !ParticipantsExpanded; // collapse chat
    }
}
