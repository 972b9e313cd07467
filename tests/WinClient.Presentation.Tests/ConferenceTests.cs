/*
 * The tests start one or more TestApp instances, each with its own services, and drive
 * IMeetingOrchestrator with the calls ConferenceViewModel makes. They check the results through
 * conference status, participant lists and PulseEventSubscriber events. Tests with two clients
 * hook each event before the action that raises it, then await a TaskCompletionSource bounded by
 * TestApp.Timeout, so a missing event fails the test instead of hanging it. Seen builds the
 * participant-list waiter those tests share. Later tests build ConferenceViewModel without its
 * constructor by setting its private fields through reflection, and check that a stored meeting
 * the directory also returns is listed once.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using AutoMapper;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.Main;

namespace WinClient.Presentation.Tests;

/// <summary>
/// The in-meeting jobs at the layer that runs here: the calls ConferenceViewModel makes on
/// MeetingOrchestrator, as the program registers it, on the native stand-in (the clients of one
/// process in one meeting are its participants).
/// </summary>
public class ConferenceTests
{
    /// <summary>
    /// Every client that joins through this lands on the same alias and server, so clients of one
    /// test meet each other; a null pin joins without one.
    /// </summary>
    private static ConferenceDto Meeting(string name, string? pin = null) => new() { Alias = "meet.team@pulse.example.com", Server = "pulse.example.com", DisplayName = name, Pin = pin };

    /// <summary>
    /// The first participant list that satisfies 'seen', as ConferenceViewModel.OnParticipantsUpdatedAsync
    /// keeps it (the active participants of an update).
    /// </summary>
    private static Task<List<ParticipantModel>> Seen(TestApp app, Func<List<ParticipantModel>, bool> seen)
    {
        var meeting = app.Get<IMeetingOrchestrator>();
        // RunContinuationsAsynchronously keeps the awaiting test code from running inline inside
        // the event handler that completes the source.
        var list = new TaskCompletionSource<List<ParticipantModel>>(TaskCreationOptions.RunContinuationsAsynchronously);
        // The handler stays subscribed and sees every later update too, but TrySetResult ignores
        // each match after the first, so the task holds the earliest matching list.
        app.Get<PulseEventSubscriber>().ParticipantsUpdated += e =>
        {
            // Inactive participants are dropped and the rest are mapped through the orchestrator's
            // ToParticipant, so the predicate sees the models the view's list would hold.
            var active = e.Participants.Where(p => p.IsActive).Select(p => meeting.ToParticipant(p, false)).ToList();
            if (seen(active)) list.TrySetResult(active);
            return Task.CompletedTask;
        };
        // The task is returned before it completes, so callers can register the waiter before
        // joining and await it afterwards.
        return list.Task.WaitAsync(TestApp.Timeout);
    }

    [Fact]
    public async Task HostControlsChangeTheConferenceStatus()
    {
        using var app = await TestApp.StartAsync();
        var meeting = app.Get<IMeetingOrchestrator>();
        Assert.True(await meeting.JoinAsync(Meeting("Alice")));

        // ToggleMeetingLocked (OnLockMeetingAsync) and MuteUnmuteAudioAllParticipants / AllowDisallowToUnmuteAllParticipants.
        Assert.True(await meeting.ExecuteActionAsync(MeetingAction.Lock));
        // Lock, mute-all and disallow-unmute are checked together through one status read after
        // all three.
        Assert.True(await meeting.ExecuteActionAsync(MeetingAction.MuteAll));
        Assert.True(await meeting.ExecuteActionAsync(MeetingAction.DisallowToUnmuteAll));
        var status = await meeting.GetConferenceStatusAsync();
        Assert.True(status.Locked);
        Assert.True(status.GuestsMuted);
        Assert.False(status.GuestsCanUnmute);

        // Unlock and unmute-all reverse two of the three flags; GuestsCanUnmute is not read again.
        Assert.True(await meeting.ExecuteActionAsync(MeetingAction.Unlock));
        Assert.True(await meeting.ExecuteActionAsync(MeetingAction.UnmuteAll));
        status = await meeting.GetConferenceStatusAsync();
        Assert.False(status.Locked);
        Assert.False(status.GuestsMuted);
        Assert.True(await meeting.LeaveAsync());
    }

    [Fact]
    public async Task ParticipantActionsReachTheParticipant()
    {
        using var app = await TestApp.StartAsync();
        var meeting = app.Get<IMeetingOrchestrator>();
        Assert.True(await meeting.JoinAsync(Meeting("Alice")));
        // The one participant with IsCurrent gives the Uid the actions below target, so the client
        // acts on itself.
        var self = (await meeting.GetParticipantsAsync(false)).Single(p => p.IsCurrent);

        // SpotlightParticipant, MakeParticipantGuest, then DisconnectParticipant ends the call.
        Assert.True(await meeting.ExecuteActionAsync(ParticipantAction.Spotlight, self.Uid));
        Assert.True(await meeting.ExecuteActionAsync(ParticipantAction.MakeGuest, self.Uid));
        // The list is read again because the earlier model is a snapshot taken before the actions.
        self = (await meeting.GetParticipantsAsync(false)).Single(p => p.Uid == self.Uid);
        Assert.True(self.Spotlighted);
        Assert.False(self.IsHost);

        var disconnected = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        // Subscribed before the disconnect call so the event cannot pass unobserved; only a
        // non-empty reason is required.
        app.Get<PulseEventSubscriber>().RemoteDisconnected += e => disconnected.TrySetResult(e.Reason);
        Assert.True(await meeting.ExecuteActionAsync(ParticipantAction.Disconnect, self.Uid));
        Assert.False(string.IsNullOrEmpty(await disconnected.Task.WaitAsync(TestApp.Timeout)));
    }

    [Fact]
    public async Task TwoClientsInOneMeetingSeeEachOtherAndTheHostsMuteAndChatReachTheGuest()
    {
        using var host = await TestApp.StartAsync();
        using var guest = await TestApp.StartAsync();
        var hosting = host.Get<IMeetingOrchestrator>();
        var events = guest.Get<PulseEventSubscriber>();
        // Both waiters are registered before either client joins, so the first update that holds
        // the other side counts.
        var hostSeesGuest = Seen(host, l => l.Any(p => !p.IsCurrent && p.Name == "Bob"));
        var guestSeesHost = Seen(guest, l => l.Any(p => !p.IsCurrent && p.Name == "Alice"));

        // The host starts the meeting with its PIN; the guest answers the PIN request with none (a guest).
        Assert.True(await hosting.JoinAsync(Meeting("Alice", pin: "1234")));
        // Attached after the host joins and before the guest joins; the empty PIN string answers
        // the request so the guest joins without the host's PIN.
        events.PinCodeRequested += e => Task.FromResult(new PinCodeResponse(true, false, string.Empty));
        Assert.True(await guest.Get<IMeetingOrchestrator>().JoinAsync(Meeting("Bob")));
        // The host's roster holds exactly one participant that is not current, the guest, whose
        // Uid the mute targets.
        var bob = (await hostSeesGuest).Single(p => !p.IsCurrent);
        Assert.False(bob.IsHost);
        // Awaiting here confirms both sides see each other before the host acts.
        await guestSeesHost;

        // MuteUnmuteParticipantAudio on the guest: the guest is told it is muted (OnAudioMuteStateChanged).
        var muted = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        // Only a server-side mute completes the wait; other mute changes on the guest are ignored.
        events.AudioMuteStateChanged += e => { if (e.ServerMuted) muted.TrySetResult(); };
        Assert.True(await hosting.ExecuteActionAsync(ParticipantAction.MuteAudio, bob.Uid));
        await muted.Task.WaitAsync(TestApp.Timeout);

        // SendMessageAllParticipants: OnMessageReceived keeps a message whose sender is in the guest's list.
        var received = new TaskCompletionSource<MessageReceivedEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        events.MessageReceived += e => received.TrySetResult(e);
        Assert.True(await hosting.SendMessageAsync("Hello"));
        var message = await received.Task.WaitAsync(TestApp.Timeout);
        // The message arrives as sent to everyone, not as a direct one.
        Assert.Equal(("Hello", false), (message.Message, message.Direct));
        // The sender Uid is looked up in the guest's roster from the completed task and must name
        // the host.
        Assert.Equal("Alice", (await guestSeesHost).Single(p => p.Uid == message.SenderUid).Name);
    }

    [Fact]
    public async Task HandDtmfChatAndStatistics()
    {
        using var app = await TestApp.StartAsync();
        var meeting = app.Get<IMeetingOrchestrator>();
        Assert.True(await meeting.JoinAsync(Meeting("Alice")));

        // ToggleHandRaised (OnRaiseHandAsync) raises, then lowers the local hand.
        Assert.True(await meeting.ExecuteActionAsync(MeetingAction.RaiseHand));
        // The hand state is read back from the local participant after each action, not taken from
        // the action's result.
        Assert.True((await meeting.GetParticipantsAsync(false)).Single(p => p.IsCurrent).HandRaised);
        Assert.True(await meeting.ExecuteActionAsync(MeetingAction.LowerHand));
        Assert.False((await meeting.GetParticipantsAsync(false)).Single(p => p.IsCurrent).HandRaised);

        // SendDtmfTone sends the dial pad's digits as one sequence; SendMessageAllParticipants; the statistics timer.
        Assert.True(await meeting.SendDtmfAsync(new string([(char)DtmfDigit.One, (char)DtmfDigit.Two, (char)DtmfDigit.Pound])));
        Assert.True(await meeting.SendMessageAsync("Hello"));
        // The statistics need only be non-null.
        Assert.NotNull(await meeting.GetMediaStatisticsAsync());
        Assert.True(await meeting.LeaveAsync());
    }

    [Fact]
    public async Task DesktopSharingIsReportedAsAPresentationToTheOthers()
    {
        using var presenter = await TestApp.StartAsync();
        using var viewer = await TestApp.StartAsync();
        var sharing = presenter.Get<IMeetingOrchestrator>();
        Assert.True(await sharing.JoinAsync(Meeting("Alice")));
        Assert.True(await viewer.Get<IMeetingOrchestrator>().JoinAsync(Meeting("Bob")));

        var started = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        var stopped = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        var events = viewer.Get<PulseEventSubscriber>();
        // The viewer's events carry the presenter's name, which must match the name the presenter
        // joined with.
        events.PresentationStarted += e => started.TrySetResult(e.PresenterName);
        events.PresentationStopped += e => stopped.TrySetResult();

        // StartSharing (ConnectSelfViewAsync) and StopSharing (DisconnectSelfViewAsync).
        Assert.True(await sharing.OpenSessionAsync(DataSessionType.Presentation));
        // The desktop is connected after the presentation session opens, and below it is
        // disconnected before that session closes, the reverse order.
        Assert.True(await sharing.ConnectDesktopAsync(new MonitorDto { Handle = 1 }));
        Assert.Equal("Alice", await started.Task.WaitAsync(TestApp.Timeout));
        Assert.True(await sharing.DisconnectDesktopAsync());
        Assert.True(await sharing.CloseSessionAsync(DataSessionType.Presentation));
        // The stop event is awaited only after the session is closed.
        await stopped.Task.WaitAsync(TestApp.Timeout);
    }

    /// <summary>
    /// Leaving as ConferenceViewModel leaves (its own video and device commands, on a view
    /// model made without its WinUI constructor) frees every device and keeps the self view, so a
    /// second meeting on the same client is prepared as JoinMainViewModel prepares one (the devices'
    /// wait returns) and joined with a self view.
    /// </summary>
    [Fact]
    public async Task ASecondMeetingIsPreparedAndJoinedAfterLeaving()
    {
        using var app = await TestApp.StartAsync();
        var meeting = app.Get<IMeetingOrchestrator>();
        var devices = app.Get<IDeviceOrchestrator>();
        var repo = app.Get<IDeviceRepository>();
        // Run once before and once after leaving, so the second meeting is prepared exactly as the
        // first.
        async Task PrepareAndJoinAsync()
        {
            // Waits for device orchestration in progress to end; if leaving left it busy, the wait
            // times out.
            await devices.WaitWhileOrchestratingAsync().WaitAsync(TestApp.Timeout);
            // Main and presentation video handles are acquired before joining.
            await meeting.AcquireVideoHandleAsync(VideoType.Main);
            await meeting.AcquireVideoHandleAsync(VideoType.Preso);
            // The available camera, microphone and speaker are each selected by Uid.
            foreach (DeviceModel device in new[] { await repo.GetAvailableCameraAsync(), await repo.GetAvailableMicrophoneAsync(), await repo.GetAvailableSpeakerAsync() })
                await devices.SelectDeviceAsync(device.Uid);
            Assert.True(await meeting.JoinAsync(Meeting("Alice")));
            // A nonzero self-view handle after joining shows the self view survives leaving.
            Assert.NotEqual(0, meeting.GetVideoHandle(VideoType.SelfPrimary));
        }
        await PrepareAndJoinAsync();

        // GetUninitializedObject skips the WinUI constructor, so only the fields set below hold
        // values and the rest stay null.
        var conference = (ConferenceViewModel)RuntimeHelpers.GetUninitializedObject(typeof(ConferenceViewModel));
        // SuppressFinalize keeps the finalizer from running on an object whose constructor never
        // ran.
        GC.SuppressFinalize(conference);
        // The fields the release and disconnect commands use are set by name from the app's
        // services and the repository's current selections; a renamed field makes GetField return
        // null and the test throw.
        foreach ((string field, object value) in new (string, object)[] { ("meetingOrchestrator", meeting), ("deviceOrchestrator", devices),
            ("selectedCameraDevice", await repo.GetSelectedCameraAsync()), ("selectedMicrophoneDevice", await repo.GetSelectedMicrophoneAsync()),
            ("selectedSpeakerDevice", await repo.GetSelectedSpeakerAsync()) })
            typeof(ConferenceViewModel).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(conference, value);
        // Logger is set through its backing field on BaseRecipientViewModel, the type that
        // declares it, so the commands can log.
        typeof(BaseRecipientViewModel).GetField("<Logger>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!
            .SetValue(conference, app.Get<Quabelix.Logging.ILoggerFactory>().Create(nameof(ConferenceViewModel)));

        // OnViewUnloadedAsync, then DisconnectConferenceAsync.
        await conference.ReleaseVideosCommand.ExecuteAsync(null);
        // Videos are released, then devices disconnected, then the meeting left, the order the
        // view follows when it closes.
        await conference.DisconnectDevicesCommand.ExecuteAsync(null);
        Assert.True(await meeting.LeaveAsync());

        await PrepareAndJoinAsync();
    }

    /// <summary>
    /// A registered user's search lists a stored meeting that the directory returns too (by
    /// the bare alias it was joined with) once, as stored.
    /// </summary>
    [Fact]
    public async Task AStoredDirectoryHitIsListedOnce()
    {
        using var app = await TestApp.StartAsync();
        Assert.True(await app.Get<IIdentityService>().SignInAsync(
            new LoginDto(new EndpointDto("ann@video.example.com", "video.example.com"), new CredentialDto("ann", "secret".ToSecureString()))).WaitAsync(TestApp.Timeout));
        // The meeting is joined by the bare alias on the directory's host, as the registered user
        // would join it.
        ConferenceDto team = VideoAddress.For("meet.team", "video.example.com").ToConferenceDto(app.Get<IMapper>());
        team.DisplayName = "Ann";
        Assert.True(await app.Get<IMeetingOrchestrator>().JoinAsync(team));
        // The DTO is filled from the live meeting's info before leaving, terminated after leaving,
        // then stored as attended.
        team.Initiate(await app.Get<IMeetingOrchestrator>().GetConferenceInfoAsync());
        Assert.True(await app.Get<IMeetingOrchestrator>().LeaveAsync());
        team.Terminate();
        // The repository runs in its own scope and saves, so the later search reads the stored
        // record.
        await app.Services.RunInScopeAsync<IConferenceRepository>(async repo =>
        {
            await repo.UpsertAttendedAsync(team);
            await repo.SaveChangesAsync();
        });

        // The search groups are flattened; exactly one hit must remain although both the stored
        // meeting and the directory match.
        SearchedMeetingModel found = Assert.Single((await app.Get<IConferenceRepository>().SearchAsync("team")).SelectMany(g => g));
        // The hit keeps the bare alias it was joined with and falls in the recent group.
        Assert.Equal(("meet.team", "Search_RecentGroup"), (found.Alias, app.Get<IConferenceRepository>().FindGroup(found)));
    }
}
