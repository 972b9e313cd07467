/*
 * Exercises the PulseSharp wrapper end to end through PulseApp, which each test creates and
 * disposes. Tests with two apps let one app set state that the other then observes, such as a
 * host's PIN or a registered alias. Outcomes come back in two forms: JoinAsync returns text
 * ("Connected", "Aborted", "Rejected" or an error type's name), and other calls return result
 * objects that convert to bool and carry Result, Error and ErrorMessage. Waits on events and
 * background reads are bounded by Timeout, so a callback that never comes fails the test instead
 * of hanging it.
 */
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.Tests;

/// <summary>
/// The Pulse wrapper (005) on the native stand-in, through the calls the app makes.
/// </summary>
public class PulseTests
{
    /// <summary>
    /// Taken from PulseApp rather than set here, so the test's waits use the bound that class
    /// defines.
    /// </summary>
    private static readonly TimeSpan Timeout = PulseApp.Timeout;

    [Fact]
    public async Task Join_connects_and_echoes_the_conference()
    {
        using var app = new PulseApp();

        Assert.Equal("Connected", await app.JoinAsync("meet.alice@example.com"));

        var info = app.Connection.GetInfo();
        // No server is passed to JoinAsync, so pulse.example.com is PulseApp's default server; the
        // alias comes back unchanged and the connection type is Conference.
        Assert.Equal(("pulse.example.com", "meet.alice@example.com", ConnectionType.Conference), (info.Server, info.Alias, info.ConnectionType));
        // As the only participant of a new conference alias, this app is reported as Host.
        Assert.Equal(ConferenceRole.Host, app.Connection.GetParticipantInfo().Role);
        Assert.Equal("Alice", app.Self().ActiveDisplayName);
    }

    [Fact]
    public async Task Muting_the_microphone_and_camera_shows_in_the_participant_list()
    {
        using var app = new PulseApp();
        await app.JoinAsync("meet.bob@example.com");
        // The default device of each kind is used; the listing test below checks that each kind
        // has exactly one default.
        var microphone = app.Devices.Microphones.First(d => d.IsDefault);
        var camera = app.Devices.Cameras.First(d => d.IsDefault);
        app.Devices.ConnectDevice(microphone);
        app.Devices.ConnectDevice(camera);

        app.Devices.MuteDevice(microphone, true);
        app.Devices.MuteDevice(camera, true);
        Assert.True(app.Self() is { IsClientAudioMuted: true, IsVideoMuted: true });

        // Unmuting only the microphone leaves the camera muted, which shows the two flags are set
        // independently.
        app.Devices.MuteDevice(microphone, false);
        Assert.True(app.Self() is { IsClientAudioMuted: false, IsVideoMuted: true });
    }

    [Fact]
    public void Devices_are_listed_by_kind_each_with_one_default()
    {
        using var app = new PulseApp();

        // The three kinds go into one array, so the single-default rule is checked per kind and
        // Uid uniqueness is checked across all kinds.
        IList<MediaDevice>[] kinds = [app.Devices.Cameras, app.Devices.Microphones, app.Devices.Speakers];

        Assert.All(kinds, devices => Assert.Single(devices, d => d.IsDefault));
        var all = kinds.SelectMany(d => d).ToList();
        // Equal counts before and after Distinct mean no Uid is shared, not even between a camera
        // and a microphone.
        Assert.Equal(all.Count, all.Select(d => d.Uid).Distinct().Count());
    }

    [Fact]
    public async Task Registering_makes_the_alias_searchable_under_the_registered_name()
    {
        using var app = new PulseApp();

        await app.RegisterAsync("carol@example.com", "Carol Jones");

        // The search matches on the fragment "carol" rather than the full registered address.
        var found = app.Directory.SearchByAlias("carol");
        Assert.True(found);
        Assert.Contains(found.Result, a => a.Alias == "carol@example.com");
        Assert.Equal("Carol Jones", app.Directory.GetDisplayName().Result);
        // RegisterAsync takes no server, yet the connected server is the same default one the join
        // test sees.
        Assert.Equal("pulse.example.com", app.Directory.GetConnectedServer().Result);
    }

    [Fact]
    public async Task A_line_written_on_the_channel_is_read_and_an_aborted_read_fails()
    {
        // The channel is used without a PulseApp: Open yields the handle that ReadLine, Abort and
        // Close take, and Close in finally releases it even when an assertion throws.
        nint handle = PulseCommunication.Open().Result;
        try
        {
            // ReadLine blocks until a line arrives, so it starts on another thread before
            // WriteLine, which takes no handle, sends the line.
            var read = Task.Run(() => PulseCommunication.ReadLine(handle));
            Assert.True(PulseCommunication.WriteLine("quabelix-auth://signin?token=abc123"));
            Assert.Equal("quabelix-auth://signin?token=abc123", (await read.WaitAsync(Timeout)).Result);

            // Nothing is written this time, so this read stays pending and Abort has a waiting
            // read to end.
            var pending = Task.Run(() => PulseCommunication.ReadLine(handle));
            Assert.True(PulseCommunication.Abort(handle));
            var aborted = await pending.WaitAsync(Timeout);
            // An aborted read does not throw; it returns a false result whose Error is
            // PULSE_ERROR_PROCESS_ABORTED.
            Assert.Equal((false, PulseErrorType.PULSE_ERROR_PROCESS_ABORTED), ((bool)aborted, aborted.Error));
        }
        finally
        {
            PulseCommunication.Close(handle);
        }
    }

    [Fact]
    public async Task Error_codes_reach_the_caller_with_their_text()
    {
        using var app = new PulseApp();

        // Locking before any join fails with NOT_CONNECTED, and the result carries its text "Not
        // connected".
        var notConnected = app.Conference.LockMeeting();
        Assert.False(notConnected);
        Assert.Equal((PulseErrorType.PULSE_ERROR_NOT_CONNECTED, "Not connected"), (notConnected.Error, notConnected.ErrorMessage));

        // When the server cannot be resolved, JoinAsync returns the error type's name instead of a
        // status word.
        Assert.Equal(nameof(PulseErrorType.PULSE_ERROR_NET_COULDNT_RESOLVE_HOST), await app.JoinAsync("meet.dan@example.com", server: "no host!"));

        await app.JoinAsync("meet.dan@example.com");
        // A freshly generated Guid matches no participant, so the call fails with NOT_ON_LIST.
        var unknown = app.Conference.MuteParticipantAudio(Guid.NewGuid(), true);
        Assert.Equal((PulseErrorType.PULSE_ERROR_NOT_ON_LIST, "Not on list"), (unknown.Error, unknown.ErrorMessage));
    }

    [Fact]
    public async Task A_connect_cancelled_while_pending_ends_aborted()
    {
        using var app = new PulseApp();

        // The join is not awaited, so InitAbort runs while the connect is still pending.
        var join = app.JoinAsync("meet.erin@example.com");
        Assert.True(app.Connection.InitAbort());

        Assert.Equal("Aborted", await join);
        // The same app can join again after the abort, so an aborted connect does not block later
        // joins.
        Assert.Equal("Connected", await app.JoinAsync("meet.erin@example.com"));
    }

    [Fact]
    public async Task A_conference_started_with_a_PIN_asks_later_joiners_for_it()
    {
        using var host = new PulseApp();
        using var joiner = new PulseApp();
        // This first join creates the conference and protects it with the PIN 1234.
        await host.JoinAsync("board@example.com", pin: "1234");
        // One answer is used per PIN prompt, in order: 9999 fails the first join, 1234 admits the
        // second join as Host, and the null PIN on the third join admits the joiner as Guest.
        var answers = new Queue<PinCodeResponse>([new(true, false, "9999"), new(true, false, "1234"), new(true, false, null)]);
        // Each PinCodeRequested dequeues one answer; a fourth prompt would find the queue empty
        // and throw.
        joiner.Events.PinCodeRequested += e => Task.FromResult(answers.Dequeue());

        Assert.Equal(nameof(PulseErrorType.PULSE_ERROR_REST_INVALID_PIN), await joiner.JoinAsync("board@example.com"));

        Assert.Equal("Connected", await joiner.JoinAsync("board@example.com"));
        Assert.Equal(ConferenceRole.Host, joiner.Connection.GetParticipantInfo().Role);

        // Leaving first means the third join goes through the PIN prompt again, this time with the
        // null answer.
        Assert.True(await joiner.LeaveAsync());
        Assert.Equal("Connected", await joiner.JoinAsync("board@example.com"));
        Assert.Equal(ConferenceRole.Guest, joiner.Connection.GetParticipantInfo().Role);
    }

    [Fact]
    public async Task A_call_to_a_registered_alias_rings_the_callee()
    {
        using var callee = new PulseApp();
        using var caller = new PulseApp();
        await callee.RegisterAsync("frank@example.com", "Frank");
        // The CallIncoming handler returns this task: false declines, true accepts, and null is
        // set when the call is missed.
        var answer = new TaskCompletionSource<bool?>();
        // RunContinuationsAsynchronously keeps the rest of the test from running inside the
        // callee's event handler when rang completes.
        var rang = new TaskCompletionSource<IncomingCall>(TaskCreationOptions.RunContinuationsAsynchronously);
        var declined = new TaskCompletionSource();
        var missed = new TaskCompletionSource();
        var established = new TaskCompletionSource();
        // The handler records the call and then waits on answer, so the callee keeps ringing until
        // the test decides.
        callee.Events.CallIncoming += e => { rang.TrySetResult(e.IncomingCall); return answer.Task; };
        callee.Events.CallAccepted += e => Task.FromResult(true);
        callee.Events.CallDeclined += e => { declined.TrySetResult(); return Task.CompletedTask; };
        // A missed call also completes answer with null, so the handler still waiting on it can
        // return.
        callee.Events.CallMissed += e => { missed.TrySetResult(); answer.TrySetResult(null); return Task.CompletedTask; };
        callee.Events.CallEstablished += e => { established.TrySetResult(); return Task.CompletedTask; };

        // Declined: the caller is rejected.
        var call = caller.JoinAsync("frank@example.com", name: "Grace");
        var incoming = await rang.Task.WaitAsync(Timeout);
        Assert.Equal(("Grace", "frank@example.com"), (incoming.RemoteDisplayName, incoming.LocalAlias));
        // Declining makes the caller's JoinAsync return "Rejected" and raises CallDeclined on the
        // callee.
        answer.SetResult(false);
        Assert.Equal("Rejected", await call);
        await declined.Task.WaitAsync(Timeout);

        // Cancelled by the caller while ringing: a missed call.
        (answer, rang) = (new(), new(TaskCreationOptions.RunContinuationsAsynchronously));
        call = caller.JoinAsync("frank@example.com", name: "Grace");
        await rang.Task.WaitAsync(Timeout);
        // Aborting on the caller's side while the callee is still ringing turns the call into a
        // missed one for the callee.
        Assert.True(caller.Connection.InitAbort());
        Assert.Equal("Aborted", await call);
        await missed.Task.WaitAsync(Timeout);

        // Accepted: both are in the call.
        (answer, rang) = (new(), new(TaskCreationOptions.RunContinuationsAsynchronously));
        call = caller.JoinAsync("frank@example.com", name: "Grace");
        await rang.Task.WaitAsync(Timeout);
        // Accepting lets the caller's JoinAsync return "Connected" and raises CallEstablished on
        // the callee.
        answer.SetResult(true);
        Assert.Equal("Connected", await call);
        await established.Task.WaitAsync(Timeout);
        // The callee's connection reports its own registered alias as the call's alias.
        Assert.Equal("frank@example.com", callee.Connection.GetInfo().Alias);
    }

    [Fact]
    public async Task Sharing_is_announced_to_the_others_in_the_conference()
    {
        using var presenter = new PulseApp();
        using var viewer = new PulseApp();
        // Both sources resume their awaiters asynchronously, off the thread that raises the
        // viewer's events.
        var started = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        var stopped = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        // Handlers are attached before either app joins, so no announcement can be missed.
        viewer.Events.PresentationStarted += e => started.TrySetResult(e.PresenterName);
        viewer.Events.PresentationStopped += e => stopped.TrySetResult();
        // Outside a conference the floor can't be taken, and the failed type stays closed.
        Assert.False(presenter.DataSession.ConnectTo(DataSessionType.Sharing));
        await presenter.JoinAsync("townhall@example.com", name: "Heidi");
        await viewer.JoinAsync("townhall@example.com", name: "Ivan");

        // Presentation and Sharing are flags combined in a single call; the viewer's
        // PresentationStarted carries the name the presenter joined with.
        Assert.True(presenter.DataSession.ConnectTo(DataSessionType.Presentation | DataSessionType.Sharing));
        Assert.Equal("Heidi", await started.Task.WaitAsync(Timeout));

        // Disconnecting from the same combined flags raises PresentationStopped on the viewer.
        Assert.True(presenter.DataSession.DisconnectFrom(DataSessionType.Presentation | DataSessionType.Sharing));
        await stopped.Task.WaitAsync(Timeout);
    }
}
