using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain.Enums;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.DTOs;
using WinClient.Domain.Enums;

namespace WinClient.Presentation.Tests;

/// <summary>
/// The in-meeting jobs (J21-J26) at the layer that runs here: the calls ConferenceViewModel makes on
/// MeetingOrchestrator, as the program registers it, on the native stand-in (its participant
/// controls act on the client's own roster, that is the local participant).
/// </summary>
public class ConferenceTests
{
    private static ConferenceDto Meeting(string name) => new() { Alias = "meet.team@pulse.example.com", Server = "pulse.example.com", DisplayName = name };

    [Fact]
    public async Task HostControlsChangeTheConferenceStatus()
    {
        using var app = await TestApp.StartAsync();
        var meeting = app.Get<IMeetingOrchestrator>();
        Assert.True(await meeting.JoinAsync(Meeting("Alice")));

        // ToggleMeetingLocked (OnLockMeetingAsync) and MuteUnmuteAudioAllParticipants / AllowDisallowToUnmuteAllParticipants.
        Assert.True(await meeting.ExecuteActionAsync(MeetingAction.Lock));
        Assert.True(await meeting.ExecuteActionAsync(MeetingAction.MuteAll));
        Assert.True(await meeting.ExecuteActionAsync(MeetingAction.DisallowToUnmuteAll));
        var status = await meeting.GetConferenceStatusAsync();
        Assert.True(status.Locked);
        Assert.True(status.GuestsMuted);
        Assert.False(status.GuestsCanUnmute);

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
        var self = (await meeting.GetParticipantsAsync(false)).Single(p => p.IsCurrent);

        // SpotlightParticipant, MakeParticipantGuest, then DisconnectParticipant ends the call.
        Assert.True(await meeting.ExecuteActionAsync(ParticipantAction.Spotlight, self.Uid));
        Assert.True(await meeting.ExecuteActionAsync(ParticipantAction.MakeGuest, self.Uid));
        self = (await meeting.GetParticipantsAsync(false)).Single(p => p.Uid == self.Uid);
        Assert.True(self.Spotlighted);
        Assert.False(self.IsHost);

        var disconnected = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        app.Get<PulseEventSubscriber>().RemoteDisconnected += e => disconnected.TrySetResult(e.Reason);
        Assert.True(await meeting.ExecuteActionAsync(ParticipantAction.Disconnect, self.Uid));
        Assert.False(string.IsNullOrEmpty(await disconnected.Task.WaitAsync(TestApp.Timeout)));
    }

    [Fact]
    public async Task HandDtmfChatAndStatistics()
    {
        using var app = await TestApp.StartAsync();
        var meeting = app.Get<IMeetingOrchestrator>();
        Assert.True(await meeting.JoinAsync(Meeting("Alice")));

        // ToggleHandRaised (OnRaiseHandAsync) raises, then lowers the local hand.
        Assert.True(await meeting.ExecuteActionAsync(MeetingAction.RaiseHand));
        Assert.True((await meeting.GetParticipantsAsync(false)).Single(p => p.IsCurrent).HandRaised);
        Assert.True(await meeting.ExecuteActionAsync(MeetingAction.LowerHand));
        Assert.False((await meeting.GetParticipantsAsync(false)).Single(p => p.IsCurrent).HandRaised);

        // SendDtmfTone sends the dial pad's digits as one sequence; SendMessageAllParticipants; the statistics timer.
        Assert.True(await meeting.SendDtmfAsync(new string([(char)DtmfDigit.One, (char)DtmfDigit.Two, (char)DtmfDigit.Pound])));
        Assert.True(await meeting.SendMessageAsync("Hello"));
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
        events.PresentationStarted += e => started.TrySetResult(e.PresenterName);
        events.PresentationStopped += e => stopped.TrySetResult();

        // StartSharing (ConnectSelfViewAsync) and StopSharing (DisconnectSelfViewAsync).
        Assert.True(await sharing.OpenSessionAsync(DataSessionType.Presentation));
        Assert.True(await sharing.ConnectDesktopAsync(new MonitorDto { Handle = 1 }));
        Assert.Equal("Alice", await started.Task.WaitAsync(TestApp.Timeout));
        Assert.True(await sharing.DisconnectDesktopAsync());
        Assert.True(await sharing.CloseSessionAsync(DataSessionType.Presentation));
        await stopped.Task.WaitAsync(TestApp.Timeout);
    }
}
