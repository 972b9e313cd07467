using Microsoft.Extensions.Logging.Abstractions;
using Quabelix.Logging.MicrosoftExtensions;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal;
using P = Quabelix.PulseSharp.Internal;

namespace Quabelix.PulseSharp.Tests;

/// <summary>
/// One app's Pulse objects: one shared PulseClient and its facades as 003's AddPulse registers them,
/// set up as MeetingOrchestrator.InitAsync does, with the version check ShellViewModel answers.
/// JoinAsync and RegisterAsync wait on the events as MeetingOrchestrator.JoinAsync and
/// IdentityService do, with a time-out.
/// </summary>
internal sealed class PulseApp : IDisposable
{
    public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(5);

    public PulseApp()
    {
        var loggerFactory = new MsExtLoggerFactory(NullLoggerFactory.Instance);
        Client = new PulseClient(loggerFactory);
        Connection = new PulseConnection(Client);
        DataSession = new PulseDataSession(Client);
        Devices = new PulseDeviceManager(Client);
        Conference = new PulseConferenceController(Client);
        Directory = new PulseDirectory(Client);
        Interceptor = new PulseEventInterceptor(Client, DataSession, loggerFactory);
        Events = new PulseEventSubscriber(Interceptor);
        Events.Version += e => e.ServerVersion.Major >= 37;
        Connection.Setup(infinity: true, media: true);
    }

    public PulseClient Client { get; }
    public PulseConnection Connection { get; }
    public PulseDataSession DataSession { get; }
    public PulseDeviceManager Devices { get; }
    public PulseConferenceController Conference { get; }
    public PulseDirectory Directory { get; }
    public PulseEventInterceptor Interceptor { get; }
    public PulseEventSubscriber Events { get; }

    /// <summary>
    /// Connects; returns "Connected", "Aborted", "Rejected" or the failure's error type.
    /// </summary>
    public async Task<string> JoinAsync(string alias, string? pin = null, string name = "Alice", string server = "pulse.example.com")
    {
        var outcome = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        P.EventHandler<ConnectionChangedEventArgs> changed = e => { if (e.State == ConnectionState.Connected) outcome.TrySetResult("Connected"); };
        P.EventHandler<ConnectionAbortedEventArgs> aborted = e => outcome.TrySetResult("Aborted");
        P.EventHandler<ConnectionFailedEventArgs> failed = e => outcome.TrySetResult(e.ErrorType.ToString());
        P.EventHandler<ConnectionRejectedEventArgs> rejected = e => outcome.TrySetResult("Rejected");
        Events.ConnectionChanged += changed;
        Events.ConnectionAborted += aborted;
        Events.ConnectionFailed += failed;
        Events.ConnectionRejected += rejected;
        try
        {
            var result = Connection.InitOpen(new SipConnection(server, alias, name, pin, false, true));
            return result ? await outcome.Task.WaitAsync(Timeout) : result.Error.ToString();
        }
        finally
        {
            Events.ConnectionChanged -= changed;
            Events.ConnectionAborted -= aborted;
            Events.ConnectionFailed -= failed;
            Events.ConnectionRejected -= rejected;
        }
    }

    /// <summary>
    /// Leaves as MeetingOrchestrator.LeaveAsync does: true once disconnected.
    /// </summary>
    public async Task<bool> LeaveAsync()
    {
        var outcome = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        P.EventHandler<ConnectionChangedEventArgs> changed = e => { if (e.State == ConnectionState.Disconnected) outcome.TrySetResult(true); };
        Events.ConnectionChanged += changed;
        try
        {
            return Connection.InitClose() && await outcome.Task.WaitAsync(Timeout);
        }
        finally
        {
            Events.ConnectionChanged -= changed;
        }
    }

    /// <summary>
    /// Registers with user name and password and waits until the registration is connected.
    /// </summary>
    public async Task RegisterAsync(string alias, string userName, string host = "pulse.example.com")
    {
        var registered = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        P.EventHandler<RegistrationChangedEventArgs> changed = e => { if (e.State == ConnectionState.Connected) registered.TrySetResult(); };
        P.EventHandler<RegistrationFailedEventArgs> failed = e => registered.TrySetException(new InvalidOperationException(e.ErrorMessage));
        Events.RegistrationChanged += changed;
        Events.RegistrationFailed += failed;
        try
        {
            var password = new System.Security.SecureString();
            foreach (var c in "secret") password.AppendChar(c);
            Assert.True(Directory.InitRegister(new Registration(alias, host, userName, password)));
            await registered.Task.WaitAsync(Timeout);
        }
        finally
        {
            Events.RegistrationChanged -= changed;
            Events.RegistrationFailed -= failed;
        }
    }

    /// <summary>
    /// The local participant as the participant list reports it.
    /// </summary>
    public ConferenceParticipant Self() => Conference.GetParticipants().Result.Single(p => p.IsLocal);

    public void Dispose() => Interceptor.Dispose();
}
