/*
 * Event-handling part of the conference page view model: it answers messenger messages, hooks
 * device-orchestrator and EventSubscriber events, and turns each one into changes of bindable
 * state. OnNavigatedTo stores the conference DTO first. OnViewLoadedAsync then reads devices,
 * participant and conference status from it, and later events keep that state current. Most
 * handlers run their state changes inside DispatchAsync; some first read data or build lists
 * outside it. The handlers share the conference field, connectionType, the three selected devices
 * and the chat and participant child view models. RequestCloseViewAsync and OnViewUnloadedAsync
 * undo the sleep block and the device and video setup made on load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.WinUI;
using CommunityToolkit.WinUI.Collections;
using H.NotifyIcon.Core;
using Microsoft.Extensions.Options;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Markup;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal;
using WinClient.Core;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Widgets;
using Task = System.Threading.Tasks.Task;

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
    IDisposable
{
    /// <inheritdoc />
    public override void OnNavigatedTo(object parameter)
    {
        // Base navigation runs before the conference is stored, so nothing in the base call can
        // see this page's conference yet.
        base.OnNavigatedTo(parameter);

        // Any parameter that is not a ConferenceDto makes this cast throw; a null parameter fails
        // on the next line when MediaOption is read.
        conference = (ConferenceDto)parameter;
        SelectedMediaOption = conference.MediaOption;
        // Later handlers such as OnConferenceUpdated read conference with a null-forgiving
        // operator, so they rely on this assignment having run first.
        OnConferenceChanged(conference);
    }

    [InterceptMessage]
    public void Receive(ReceivePresentationClosedMessage message)
    {
        // Closing the received presentation only collapses its window state;
        // ReceivePresentationStarted stays as it is, so the presentation is still counted as
        // running.
        ReceivePresentationDetached = false;
        ReceivePresentationExpanded = false;
    }

    [InterceptMessage]
    public void Receive(SendPresentationStoppedMessage message)
    {
        // The command runs synchronously with a null parameter; it is the same command
        // OnPresentationStarted uses to end this client's own sharing.
        StopSharingCommand.Execute(null);
    }

    [InterceptMessage]
    public void Receive(ConferenceLeavedMessage message)
    {
        // The Task of the leave command goes back as the reply, so the sender can await the leave.
        // The message's Redirect value is the command argument, the same kind of argument
        // OnRemoteDisconnected passes as true.
        message.Reply(LeaveCommand.ExecuteAsync(message.Redirect));
    }

    [InterceptMessage]
    public void Receive(ConferencePreviewSwappedMessage message)
    {
        PreviewSwapped = message.PreviewSwapped;
    }

    [InterceptMessage]
    public async void Receive(ReloadDevicesMessage message)
    {
        // Same refresh as DeviceOrchestrator_DevicesChangedAsync, but this one is started by a
        // message. The handler is async void, so the sender cannot await it.
        await serviceProvider.RunInScopeAsync<IDeviceRepository>(async (deviceRepo) =>
        {
            IList<DeviceModel> cameraDevices = await deviceRepo.GetCamerasAsync();
            IList<DeviceModel> microphoneDevices = await deviceRepo.GetMicrophonesAsync();
            IList<DeviceModel> speakerDevices = await deviceRepo.GetSpeakersAsync();

            // SingleOrDefault throws if more than one device reports Selected. When none does, the
            // ?? keeps the current selection, so a missing device never clears the selected one.
            SelectedCameraDevice = cameraDevices.SingleOrDefault(c => c.Selected) ?? SelectedCameraDevice;
            SelectedMicrophoneDevice = microphoneDevices.SingleOrDefault(c => c.Selected) ?? SelectedMicrophoneDevice;
            SelectedSpeakerDevice = speakerDevices.SingleOrDefault(c => c.Selected) ?? SelectedSpeakerDevice;
        });
    }

    [InterceptMessage]
    public void Receive(ConferenceSettingsClosedMessage message)
    {
        SettingsOpened = false;
    }

    [InterceptMessage]
    public void Receive(ConferenceStatisticsOpenedMessage message)
    {
        StatisticsOpened = true;
    }

    public void Dispose()
    {
        // Calls Dispose(true), then tells the runtime that no finalizer needs to run for this
        // instance.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected override void RegisterEvents()
    {
        // Every += here has a matching -= in UnregisterEvents. Any new event needs both lines, or
        // the publisher keeps calling into, and holding on to, this view model after it is gone.
        deviceOrchestrator.DevicesChanged += DeviceOrchestrator_DevicesChangedAsync;
        deviceOrchestrator.DeviceConnected += DeviceOrchestrator_DeviceConnectedAsync;
        deviceOrchestrator.DeviceMuted += DeviceOrchestrator_DeviceMutedAsync;
        deviceOrchestrator.DeviceRevoked += DeviceOrchestrator_DeviceRevokedAsync;
        deviceOrchestrator.DeviceBusy += DeviceOrchestrator_DeviceBusyAsync;
        deviceOrchestrator.DeviceFaulted += DeviceOrchestrator_DeviceFaultedAsync;

        EventSubscriber.ConnectionChanged += OnConnectionChanged;
        EventSubscriber.ConferenceUpdated += OnConferenceUpdated;
        EventSubscriber.LayoutUpdated += OnLayoutUpdated;
        EventSubscriber.MessageReceived += OnMessageReceived;
        EventSubscriber.RemoteDisconnected += OnRemoteDisconnected;
        EventSubscriber.PresentationStarted += OnPresentationStarted;
        EventSubscriber.PresentationStopped += OnPresentationStopped;
        EventSubscriber.ParticipantsUpdated += OnParticipantsUpdatedAsync;
        EventSubscriber.SpeakerParticipantsUpdated += OnSpeakerParticipantsUpdatedAsync;
        EventSubscriber.ParticipantRefreshed += OnParticipantRefreshedAsync;
        EventSubscriber.ParticipantCreated += OnParticipantCreatedAsync;
        EventSubscriber.ParticipantDeleted += OnParticipantDeletedAsync;
        EventSubscriber.RoomPreTransferred += OnRoomPreTransferredAsync;
        EventSubscriber.RoomPostTransferred += OnRoomPostTransferred;
        EventSubscriber.AudioUnmuteApprovalRequested += OnAudioUnmuteApprovalRequestedAsync;
        EventSubscriber.AudioMuteStateChanged += OnAudioMuteStateChanged;
    }

    /// <summary>
    /// Removes exactly the handlers added in RegisterEvents, in the same order. Removing a handler
    /// that was never added has no effect, so an extra call is harmless.
    /// </summary>
    protected override void UnregisterEvents()
    {
        deviceOrchestrator.DevicesChanged -= DeviceOrchestrator_DevicesChangedAsync;
        deviceOrchestrator.DeviceConnected -= DeviceOrchestrator_DeviceConnectedAsync;
        deviceOrchestrator.DeviceMuted -= DeviceOrchestrator_DeviceMutedAsync;
        deviceOrchestrator.DeviceRevoked -= DeviceOrchestrator_DeviceRevokedAsync;
        deviceOrchestrator.DeviceBusy -= DeviceOrchestrator_DeviceBusyAsync;
        deviceOrchestrator.DeviceFaulted -= DeviceOrchestrator_DeviceFaultedAsync;

        EventSubscriber.ConnectionChanged -= OnConnectionChanged;
        EventSubscriber.ConferenceUpdated -= OnConferenceUpdated;
        EventSubscriber.LayoutUpdated -= OnLayoutUpdated;
        EventSubscriber.MessageReceived -= OnMessageReceived;
        EventSubscriber.RemoteDisconnected -= OnRemoteDisconnected;
        EventSubscriber.PresentationStarted -= OnPresentationStarted;
        EventSubscriber.PresentationStopped -= OnPresentationStopped;
        EventSubscriber.ParticipantsUpdated -= OnParticipantsUpdatedAsync;
        EventSubscriber.SpeakerParticipantsUpdated -= OnSpeakerParticipantsUpdatedAsync;
        EventSubscriber.ParticipantRefreshed -= OnParticipantRefreshedAsync;
        EventSubscriber.ParticipantCreated -= OnParticipantCreatedAsync;
        EventSubscriber.ParticipantDeleted -= OnParticipantDeletedAsync;
        EventSubscriber.RoomPreTransferred -= OnRoomPreTransferredAsync;
        EventSubscriber.RoomPostTransferred -= OnRoomPostTransferred;
        EventSubscriber.AudioUnmuteApprovalRequested -= OnAudioUnmuteApprovalRequestedAsync;
        EventSubscriber.AudioMuteStateChanged -= OnAudioMuteStateChanged;
    }

    public async override Task<bool> RequestCloseViewAsync(bool exit)
    {
        // Cleanup runs only when the base class agrees to close. A refused close returns false and
        // leaves video quality and the sleep block as they were.
        if (await base.RequestCloseViewAsync(exit).ConfigureAwait(true))
        {
            // Null clears the conference bandwidth setting applied in OnViewLoadedAsync.
            await meetingOrchestrator.SetVideoQualityAsync(null).ConfigureAwait(true);

            // Pairs with PreventSleep in OnViewLoadedAsync.
            powerService.AllowSleep();

            return true;
        }
        else
        {
            return false;
        }
    }

    public async override Task OnViewLoadedAsync()
    {
        // Sleep stays blocked until RequestCloseViewAsync allows it again.
        powerService.PreventSleep();

        // Mute flags start from the DTO; later DeviceMuted and AudioMuteStateChanged events
        // overwrite them.
        MicrophoneMuted = conference.MicrophoneMuted;
        CameraMuted = conference.CameraMuted;

        // The stored device selections are loaded before ConnectDevicesCommand runs, so the
        // selected devices are set by the time devices are connected.
        await serviceProvider.RunInScopeAsync<IDeviceRepository>(async (deviceRepo) =>
        {
            SelectedCameraDevice = await deviceRepo.GetSelectedCameraAsync().ConfigureAwait(true);
            SelectedMicrophoneDevice = await deviceRepo.GetSelectedMicrophoneAsync().ConfigureAwait(true);
            SelectedSpeakerDevice = await deviceRepo.GetSelectedSpeakerAsync().ConfigureAwait(true);
        });

        await ConnectDevicesCommand.ExecuteAsync(null).ConfigureAwait(true);

        await meetingOrchestrator.SetVideoQualityAsync(conference.Bandwidth).ConfigureAwait(true);

        // The local participant is added keyed by Uid. If a participant list from
        // OnParticipantsUpdatedAsync already holds that Uid, no duplicate is added.
        ParticipantInfo? participantInfo = await meetingOrchestrator.GetParticipantInfoAsync().ConfigureAwait(true);
        if (participantInfo is not null)
        {
            ParticipantViewModel.MeetingParticipants.AddIfNotExists(ToSelfParticipantModel(participantInfo), p => p.Uid);
        }

        ConferenceStatus? conferenceStatus = await meetingOrchestrator.GetConferenceStatusAsync().ConfigureAwait(true);
        // When no status is returned, lock and guest-mute flags, connection type, controls and the
        // presentation flag are all left unchanged.
        if (conferenceStatus is not null)
        {
            MeetingLocked = conferenceStatus.Locked;
            GuestsMuted = conferenceStatus.GuestsMuted;
            GuestsCanUnmute = conferenceStatus.GuestsCanUnmute;

            ConferenceInfo? conferenceInfo = await meetingOrchestrator.GetConferenceInfoAsync().ConfigureAwait(true);
            if (conferenceInfo is not null)
            {
                // connectionType is kept in a field because OnConferenceUpdated also passes it to
                // RefreshControls, and OnConnectionChanged keeps it current.
                connectionType = conferenceInfo.ConnectionType;
            }

            ParticipantViewModel.RefreshControls(
                conferenceType: conference.Type,
                connectionType: connectionType,
                directMedia: conferenceStatus.DirectMedia,
                started: conferenceStatus.Started,
                guestsMuted: conferenceStatus.GuestsMuted,
                guestsCanUnmute: conferenceStatus.GuestsCanUnmute,
                chatEnabled: await meetingOrchestrator.GetChatEnabledAsync().ConfigureAwait(true)
            );

            // The OR can only turn the flag on, so a PresentationStarted event that arrived during
            // loading is not cleared by a DTO value of false.
            ReceivePresentationStarted |= conference.PresentationStarted;
        }
    }

    public override async Task OnViewUnloadedAsync()
    {
        // Videos are released and devices disconnected only while the navigation service still has
        // entries; when it is empty, both are skipped.
        if (!NavigationService.IsEmpty())
        {
            await ReleaseVideosCommand.ExecuteAsync(null).ConfigureAwait(false);
            await DisconnectDevicesCommand.ExecuteAsync(null).ConfigureAwait(false);
        }
    }

    private Task DeviceOrchestrator_DevicesChangedAsync(DevicesChangedEventArgs args)
    {
        // The devices are re-read from a fresh repository scope on each change event. The device
        // lists from the event arguments are not used.
        return DispatchAsync(() =>
        {
            return serviceProvider.RunInScopeAsync<IDeviceRepository>(async (deviceRepo) =>
            {
                IList<DeviceModel> cameraDevices = await deviceRepo.GetCamerasAsync().ConfigureAwait(true);
                IList<DeviceModel> microphoneDevices = await deviceRepo.GetMicrophonesAsync().ConfigureAwait(true);
                IList<DeviceModel> speakerDevices = await deviceRepo.GetSpeakersAsync().ConfigureAwait(true);

                SelectedCameraDevice = cameraDevices.SingleOrDefault(c => c.Selected) ?? SelectedCameraDevice;
                SelectedMicrophoneDevice = microphoneDevices.SingleOrDefault(c => c.Selected) ?? SelectedMicrophoneDevice;
                SelectedSpeakerDevice = speakerDevices.SingleOrDefault(c => c.Selected) ?? SelectedSpeakerDevice;
            });
        });
    }

    private Task DeviceOrchestrator_DeviceConnectedAsync(DeviceConnectedEventArgs args)
    {
        return DispatchAsync(() =>
        {
            // Each case acts only when the event's Uid matches the selected device of that type.
            // Events for other devices, or with no selection, are ignored.
            switch (args.Type)
            {
                case Domain.Enums.DeviceType.Camera:
                    if (SelectedCameraDevice?.Uid == args.Uid)
                    {
                        SelectedCameraDevice.State = Domain.Enums.DeviceState.Active;
                        // State is changed on the device object in place, which raises no change
                        // for the derived properties, so CameraDeviceState and the self-view flags
                        // are raised by hand.
                        OnPropertyChanged(nameof(CameraDeviceState));
                        OnPropertyChanged(nameof(SelfPrimaryActive));
                        OnPropertyChanged(nameof(SelfPrimaryMinimizedActive));
                    }
                    break;
                case Domain.Enums.DeviceType.Microphone:
                    if (SelectedMicrophoneDevice?.Uid == args.Uid)
                    {
                        SelectedMicrophoneDevice.State = Domain.Enums.DeviceState.Active;
                        OnPropertyChanged(nameof(MicrophoneDeviceState));
                    }
                    break;
                // No property notification is raised for the speaker, because no speaker state
                // property is raised anywhere in this handler family.
                case Domain.Enums.DeviceType.Speaker:
                    if (SelectedSpeakerDevice?.Uid == args.Uid)
                    {
                        SelectedSpeakerDevice.State = Domain.Enums.DeviceState.Active;
                    }
                    break;
            }
        });
    }

    private Task DeviceOrchestrator_DeviceMutedAsync(DeviceMutedEventArgs args)
    {
        return DispatchAsync(() =>
        {
            // There is no speaker case, so mute events for speakers change nothing.
            switch (args.Type)
            {
                case Domain.Enums.DeviceType.Camera:
                    if (SelectedCameraDevice?.Uid == args.Uid)
                    {
                        // The mute flag and the device state move together. For example,
                        // Muted=true gives CameraMuted=true and State=Muted; Muted=false gives
                        // false and Active.
                        CameraMuted = args.Muted;
                        SelectedCameraDevice.State = args.Muted ? Domain.Enums.DeviceState.Muted : Domain.Enums.DeviceState.Active;
                        OnPropertyChanged(nameof(CameraDeviceState));
                        OnPropertyChanged(nameof(SelfPrimaryActive));
                        OnPropertyChanged(nameof(SelfPrimaryMinimizedActive));
                    }
                    break;
                case Domain.Enums.DeviceType.Microphone:
                    if (SelectedMicrophoneDevice?.Uid == args.Uid)
                    {
                        MicrophoneMuted = args.Muted;
                        SelectedMicrophoneDevice.State = args.Muted ? Domain.Enums.DeviceState.Muted : Domain.Enums.DeviceState.Active;
                        OnPropertyChanged(nameof(MicrophoneDeviceState));
                    }
                    break;
            }
        });
    }

    private Task DeviceOrchestrator_DeviceRevokedAsync(DeviceRevokedEventArgs args)
    {
        return DispatchAsync(() =>
        {
            switch (args.Type)
            {
                case Domain.Enums.DeviceType.Camera:
                    if (SelectedCameraDevice?.Uid == args.Uid)
                    {
                        SelectedCameraDevice.State = Domain.Enums.DeviceState.Revoked;
                        OnPropertyChanged(nameof(CameraDeviceState));
                        OnPropertyChanged(nameof(SelfPrimaryActive));
                        OnPropertyChanged(nameof(SelfPrimaryMinimizedActive));
                    }
                    break;
                case Domain.Enums.DeviceType.Microphone:
                    if (SelectedMicrophoneDevice?.Uid == args.Uid)
                    {
                        SelectedMicrophoneDevice.State = Domain.Enums.DeviceState.Revoked;
                        OnPropertyChanged(nameof(MicrophoneDeviceState));
                    }
                    break;
                case Domain.Enums.DeviceType.Speaker:
                    if (SelectedSpeakerDevice?.Uid == args.Uid)
                    {
                        SelectedSpeakerDevice.State = Domain.Enums.DeviceState.Revoked;
                    }
                    break;
            }
        });
    }

    private Task DeviceOrchestrator_DeviceBusyAsync(DeviceBusyEventArgs args)
    {
        return DispatchAsync(() =>
        {
            // Busy follows the same Uid match and notifications as the connect and revoke
            // handlers; only the target state differs.
            switch (args.Type)
            {
                case DeviceType.Camera:
                {
                    if (SelectedCameraDevice?.Uid == args.Uid)
                    {
                        SelectedCameraDevice.State = DeviceState.Busy;
                        OnPropertyChanged(nameof(CameraDeviceState));
                        OnPropertyChanged(nameof(SelfPrimaryActive));
                        OnPropertyChanged(nameof(SelfPrimaryMinimizedActive));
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
                    // A fault marks the selected device as Error rather than Busy. Notifications
                    // follow the same rules as for busy devices.
                    if (SelectedCameraDevice?.Uid == args.Uid)
                    {
                        SelectedCameraDevice.State = DeviceState.Error;
                        OnPropertyChanged(nameof(CameraDeviceState));
                        OnPropertyChanged(nameof(SelfPrimaryActive));
                        OnPropertyChanged(nameof(SelfPrimaryMinimizedActive));
                    }
                    break;
                }
                case DeviceType.Microphone:
                {
                    if (SelectedMicrophoneDevice?.Uid == args.Uid)
                    {
                        SelectedMicrophoneDevice.State = DeviceState.Error;
                        OnPropertyChanged(nameof(MicrophoneDeviceState));
                    }
                    break;
                }
                case DeviceType.Speaker:
                {
                    if (SelectedSpeakerDevice?.Uid == args.Uid)
                    {
                        SelectedSpeakerDevice.State = DeviceState.Error;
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
    /// The signature matches a timer callback. Statistics are fetched before dispatching, and only
    /// the refresh of the statistics view model goes through DispatchAsync.
    /// </summary>
    private async void StatisticsTimerTicked(object? state)
    {
        MediaStatistics? statistics = await meetingOrchestrator.GetMediaStatisticsAsync();
        // A null result skips this tick, so the view keeps showing the previous values.
        if (statistics != null)
        {
            await DispatchAsync(() => StatisticsViewModel.RefreshStatistics(statistics));
        }
    }

    private void OnConnectionChanged(ConnectionChangedEventArgs args)
    {
        // Both values are written inside one dispatched body, so ConnectionState and
        // connectionType change together.
        _ = DispatchAsync(() =>
        {
            ConnectionState = args.State;
            connectionType = args.Type;
        });

        // An unexpected disconnect (one our own LeaveCommand did not cause) is handled when the
        // state arrives, in OnConnectionStateChanged.
    }

    private void OnConferenceUpdated(ConferenceUpdatedEventArgs args)
    {
        _ = DispatchAsync(async () =>
        {
            // The flags are set before RefreshControls, and the same Status values are passed to
            // it, so bound flags and the participant controls agree.
            MeetingLocked = args.Status.Locked;
            GuestsMuted = args.Status.GuestsMuted;
            GuestsCanUnmute = args.Status.GuestsCanUnmute;

            ParticipantViewModel.RefreshControls(
                conferenceType: conference!.Type,
                connectionType: connectionType,
                directMedia: args.Status.DirectMedia,
                started: args.Status.Started,
                guestsMuted: args.Status.GuestsMuted,
                guestsCanUnmute: args.Status.GuestsCanUnmute,
                chatEnabled: await meetingOrchestrator!.GetChatEnabledAsync()
            );
        });
    }

    private void OnLayoutUpdated(LayoutUpdatedEventArgs args)
    {
        _ = DispatchAsync(() =>
        {
            // Only the host part of the layout is kept.
            Layout = args.Layout.HostLayout;
        });
    }

    private void OnMessageReceived(MessageReceivedEventArgs args)
    {
        // The sender is looked up in the current participant list; messages from a Uid not in that
        // list are dropped. SingleOrDefault throws if the Uid appears twice.
        var participant = ParticipantViewModel.MeetingParticipants.SingleOrDefault(p => p.Uid == args.SenderUid);
        if (participant != null)
        {
            _ = DispatchAsync(() =>
            {
                if (args.Direct)
                {
                    // A direct message is filed under the sender's own Uid as the conversation
                    // key, which is why the Uid is passed twice.
                    ChatViewModel.AddOneMessage(participant.Uid, participant.Uid, participant.Name, args.Message, sentSelf: false);
                }
                else
                {
                    ChatViewModel.AddAllMessage(participant.Uid, participant.Name, args.Message, sentSelf: false);
                }

                // Example: with the chat panel collapsed (ChatExpanded false), ChatUnread becomes
                // true. With it expanded, the flag becomes false, so an open panel clears the
                // unread marker.
                ChatUnread = !ChatExpanded;
            });
        }
    }

    private void OnRemoteDisconnected(RemoteDisconnectedEventArgs args)
    {
        // The toast and the leave are both fire-and-forget, so neither waits for the other. The
        // leave runs with true, the same argument shape as a ConferenceLeavedMessage redirect.
        _ = toastService.DisplayInfoMessageAsync(args.Reason);
        _ = DispatchAsync(() => LeaveCommand.ExecuteAsync(true));
    }

    private void OnPresentationStarted(PresentationStartedEventArgs args)
    {
        _ = DispatchAsync(() =>
        {
            // A remote presentation takes over: this client's own sharing is stopped before the
            // incoming presentation is marked as started.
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
            // All three flags are cleared, so a later presentation starts neither expanded nor
            // detached.
            ReceivePresentationStarted = false;
            ReceivePresentationExpanded = false;
            ReceivePresentationDetached = false;
        });
    }

    private Task OnParticipantsUpdatedAsync(ParticipantsUpdatedEventArgs args)
    {
        // Both lists are built before dispatching, using GuestsCanUnmute as it is now. Example: an
        // active local participant goes into the participant list but never into the chat list,
        // which skips local entries and entries without direct chat.
        var activeParticipants = args.Participants
                                     .Where(p => p.IsActive)
                                     .Select(p => meetingOrchestrator.ToParticipant(p, GuestsCanUnmute))
                                     .ToList();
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
            // Speaker participants are passed on as received, with no filter or conversion.
            ParticipantViewModel.RefreshSpeakerParticipants(args.Participants);
        });
    }

    private Task OnParticipantRefreshedAsync(ParticipantRefreshedEventArgs args)
    {
        // we want to listen for very specific property changes
        if (HandRaised != args.Participant.BuzzTime.HasValue)
        {
            // The checks are exclusive: when the hand-raised state differs, only that state is
            // updated in this call, and the direct-chat flag is compared again on the next
            // refresh.
            return DispatchAsync(() => HandRaised = args.Participant.BuzzTime.HasValue);
        }
        else if (ChatViewModel.OneModeEnabled != args.Participant.SupportsDirectChat)
        {
            return DispatchAsync(() => ChatViewModel.OneModeEnabled = args.Participant.SupportsDirectChat);
        }

        // When neither watched value differs, nothing is dispatched.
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
                // The participant must already be in MeetingParticipants; a Uid not yet in the
                // list adds no information line.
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
                // The line is written only while the participant is still listed; once a
                // participants update has removed the Uid, nothing is added.
                ChatViewModel.AddInformation(participant.Uid, participant.Name, added: false);
            }
        });
    }

    private Task OnRoomPreTransferredAsync(RoomPreTransferredEventArgs args)
    {
        // The dialog's Task is returned directly, so the event source can await the room-transfer
        // dialog.
        return InteractionService.DisplayRoomTransferDialogAsync(args.RoomName);
    }

    private void OnRoomPostTransferred(RoomPostTransferredEventArgs e)
    {

    }

    private async Task<bool> OnAudioUnmuteApprovalRequestedAsync(AudioUnmuteApprovalRequestedEventArgs args)
    {
        // The preview swap is undone before the dialog opens. ConfigureAwait(false) lets the rest
        // of the method continue off the captured context.
        await DispatchAsync(() =>
        {
            PreviewSwapped = false;
        }).ConfigureAwait(false);

        string? title = "Conference_AudioUnmuteModalTitle".GetLocalized();
        string? message = "Conference_AudioUnmuteModalDescription".GetLocalized();

        // The confirm result is returned to the event source: true for OK, false for Cancel.
        return await InteractionService.DisplayConfirmDialogAsync(title, message, DialogButton.OKCancel);
    }

    private void OnAudioMuteStateChanged(AudioMuteStateChangedEventArgs args)
    {
        // The self participant is captured before dispatching. When it is null, the UI flags are
        // not updated, but the toast below can still appear.
        ParticipantModel? selfParticipant = ParticipantViewModel.SelfParticipant;
        if (selfParticipant != null)
        {
            _ = DispatchAsync(() =>
            {
                selfParticipant.IsServerAudioMuted = args.ServerMuted;
                // The chained assignment sets both the participant's client-mute flag and
                // MicrophoneMuted to args.ClientMuted.
                selfParticipant.IsClientAudioMuted = MicrophoneMuted = args.ClientMuted;
            });
        }

        // display the Toast notification for _All Muted_ by participants
        if (args.ServerMuted)
        {
            string? title = "Microphone_MuteErrorTitle".GetLocalized();
            string? message = "Microphone_MuteErrorSubtitle".GetLocalized();
            // Example: with GuestsCanUnmute true the toast reads title, a space and the subtitle;
            // with it false, only the title is shown.
            _ = toastService.DisplayInfoMessageAsync(title + (GuestsCanUnmute ? " " + message : string.Empty));
        }
    }
}
