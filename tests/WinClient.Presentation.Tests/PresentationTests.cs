using System.Runtime.CompilerServices;
using System.Text;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Internal;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;
using WinClient.Infrastructure.Identity;
using WinClient.Presentation.Activation;
using WinClient.Presentation.Components.Enums;
using WinClient.Presentation.Services;

namespace WinClient.Presentation.Tests;

public class PresentationTests
{
    /// <summary>
    /// Every service the program registers (AddUI, AddApplication, AddInfrastructure and App's
    /// registrations) can be constructed from the others; the identity service keeps 006's user store.
    /// </summary>
    [Fact]
    public void The_program_services_validate()
    {
        using var app = new TestApp();

        Assert.IsType<UserStore>(app.Get<IUserStore>());
    }

    /// <summary>
    /// Each handler gates on its argument type (a window's handler only on its window's
    /// activation) and on the app state: the first-run steps only on a first install, the sign-in at
    /// start only with a stored alias and host, the Hello page otherwise. Accepting handlers come in
    /// ActivationService's order. The link, notification and elevation gates read Windows-only APIs
    /// (AppInstance, WindowsIdentity), so they are not asked about a launch here.
    /// </summary>
    [Fact]
    public async Task Activation_handlers_gate_on_their_arguments_and_the_app_state()
    {
        using var app = new TestApp();
        var versions = app.Get<IVersionSelectorService>();
        await versions.InitializeAsync();
        string[] windowsOnly = ["IncidentReporting", "AdminProvision", "Launch", "UserProvision", "MeetingLink", "Notification"];
        string[] Accepting(object? args) => app.Get<IEnumerable<IActivationHandler>>()
            .Select(h => (Name: h.GetType().Name.Replace("ActivationHandler", ""), Handler: h))
            .Where(h => (args != TestApp.Launch || !windowsOnly.Contains(h.Name)) && h.Handler.CanHandle(args!))
            .Select(h => h.Name).ToArray();

        Assert.Equal(["FeatureDetection", "Splash", "Vault", "Migration", "Seed", "Branding", "Landing", "Infinity"], Accepting(TestApp.Launch));
        Assert.Equal(["Settings"], Accepting(new SettingsActivatedEventArgs(true)));
        Assert.Equal(["ReceivePresentation"], Accepting(new ReceivePresentationActivatedEventArgs(false)));
        Assert.Equal(["Dialog"], Accepting(new DialogActivatedEventArgs("Title", "Text", DialogButton.OK, ButtonStyle.Normal)));
        Assert.Empty(Accepting(null));

        // The next start, once the first run is done and the version stored.
        await app.FirstRunAsync();
        await versions.SetCurrentVersionAsync();
        await versions.InitializeAsync();
        Assert.Equal(["Splash", "Landing", "Infinity"], Accepting(TestApp.Launch));

        await UpdateSettingsAsync(app, new UpdateSettingsDto { Alias = "ann@video.example.com", Host = "video.example.com" });
        Assert.Equal(["Splash", "Infinity", "Identity"], Accepting(TestApp.Launch));
    }

    /// <summary>
    /// The link and notification handlers take the launch that App hands to ActivationService
    /// (WinUI's LaunchActivatedEventArgs), so a link or notification that starts the app reaches their gates.
    /// </summary>
    [Fact]
    public void Link_and_notification_handlers_take_the_launch_App_passes()
    {
        using var app = new TestApp();
        IActivationHandler[] handlers = app.Get<IEnumerable<IActivationHandler>>()
            .Where(h => h is MeetingLinkActivationHandler or NotificationActivationHandler).ToArray();

        Assert.Equal(2, handlers.Length);
        Assert.All(handlers, h => Assert.IsAssignableFrom<ActivationHandler<Microsoft.UI.Xaml.LaunchActivatedEventArgs>>(h));
    }

    /// <summary>
    /// A meeting started with a PIN asks the joiner, whose wrong PIN fails the join and the
    /// right one (as the PIN dialog of JoinMainViewModel answers) connects; leaving disconnects, and
    /// the meeting is saved as attended, so it shows in Recent.
    /// </summary>
    [Fact]
    public async Task A_meeting_is_joined_with_its_PIN_left_and_kept_in_Recent()
    {
        using TestApp host = await TestApp.StartAsync(), app = await TestApp.StartAsync();
        Assert.True(await host.Get<IMeetingOrchestrator>().JoinAsync(Board(host, "Hana", "1234")).WaitAsync(TestApp.Timeout));
        var pins = new Queue<string>(["9999", "1234"]);
        app.Get<PulseEventSubscriber>().PinCodeRequested += e => Task.FromResult(new PinCodeResponse(true, false, pins.Dequeue()));
        IMeetingOrchestrator meetings = app.Get<IMeetingOrchestrator>();

        ConferenceDto board = Board(app, "Ann", null);
        Assert.False(await meetings.JoinAsync(board).WaitAsync(TestApp.Timeout));
        Assert.True(await meetings.JoinAsync(board).WaitAsync(TestApp.Timeout));
        board.Initiate(await meetings.GetConferenceInfoAsync());

        Assert.True(await meetings.LeaveAsync().WaitAsync(TestApp.Timeout));
        board.Terminate();
        await app.Services.RunInScopeAsync<IConferenceRepository>(async repo =>
        {
            await repo.UpsertAttendedAsync(board);
            await repo.SaveChangesAsync();
        });

        RecentMeetingModel recent = Assert.Single((await app.Get<IConferenceRepository>().GetRecentsAsync()).SelectMany(g => g));
        Assert.Equal(("board@example.com", true), (recent.Alias, recent.Attended));
    }

    /// <summary>
    /// Selecting a device connects it (muted if asked), toggling mutes and unmutes it, selecting
    /// another camera moves the selection; each outcome is stored and reported through the events.
    /// </summary>
    [Fact]
    public async Task Devices_are_selected_muted_and_switched()
    {
        using TestApp app = await TestApp.StartAsync();
        IDeviceOrchestrator devices = app.Get<IDeviceOrchestrator>();
        var reported = new List<string>();
        devices.DeviceConnected += e => { reported.Add($"{e.Type} {e.Uid} connected"); return Task.CompletedTask; };
        devices.DeviceMuted += e => { reported.Add($"{e.Type} {e.Uid} muted {e.Muted}"); return Task.CompletedTask; };
        IList<DeviceModel> cameras = await app.Get<IDeviceRepository>().GetCamerasAsync();
        DeviceModel microphone = (await app.Get<IDeviceRepository>().GetMicrophonesAsync())[0];
        (uint first, uint second, uint mic) = (cameras[0].Uid, cameras[1].Uid, microphone.Uid);

        await devices.SelectDeviceAsync(mic, muted: true);
        await devices.SelectDeviceAsync(first);
        await devices.ToggleDeviceMutedAsync(first);
        await devices.ToggleDeviceMutedAsync(first);
        await devices.SelectDeviceAsync(second, muted: false);

        Assert.Equal([$"Microphone {mic} connected", $"Camera {first} connected", $"Camera {first} muted True", $"Camera {first} muted False", $"Camera {second} connected"], reported);
        IDeviceRepository stored = app.Get<IDeviceRepository>();
        Assert.Equal((second, DeviceState.Active), (await stored.GetCamerasAsync()).Where(c => c.Selected).Select(c => (c.Uid, c.State)).Single());
        Assert.Equal(DeviceState.Muted, (await stored.GetDeviceAsync(mic))!.State);
    }

    /// <summary>
    /// A call to the registered alias rings; accepted, the caller joins; declined, the
    /// caller is rejected and the call is stored as missed, as ShellViewModel stores it. The answer
    /// is given here as CallOrchestrator returns it from its toast or dialog (both need WinUI
    /// resources, which Linux lacks).
    /// </summary>
    [Fact]
    public async Task An_incoming_call_is_joined_or_declined_into_a_missed_call()
    {
        using TestApp callee = await TestApp.StartAsync(), caller = await TestApp.StartAsync();
        Assert.True(await callee.Get<IIdentityService>().SignInAsync(
            new LoginDto(new EndpointDto("ann@video.example.com", "video.example.com"), new CredentialDto("ann", "secret".ToSecureString()))).WaitAsync(TestApp.Timeout));
        PulseEventSubscriber events = callee.Get<PulseEventSubscriber>();
        bool answer = false;
        events.CallIncoming += e => Task.FromResult<bool?>(answer);
        events.CallAccepted += e => Task.FromResult(true);
        var established = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        events.CallEstablished += e => { established.TrySetResult(); return Task.CompletedTask; };
        events.CallDeclined += e => callee.Services.RunInScopeAsync<IConferenceRepository>(async repo =>
        {
            ConferenceDto conference = await repo.GetIncomingAsync(e.IncomingCall);
            conference.Initiate(null, e.IncomingCall.Timestamp, null, null, null);
            await repo.UpsertMissedAsync(conference);
            await repo.SaveChangesAsync();
        });
        IMeetingOrchestrator calling = caller.Get<IMeetingOrchestrator>();
        ConferenceDto ann = VideoAddress.For("ann@video.example.com", "video.example.com").ToConferenceDto(caller.Get<IMapper>());
        ann.DisplayName = "Bob";

        Assert.False(await calling.JoinAsync(ann).WaitAsync(TestApp.Timeout));
        RecentMeetingModel missed = Assert.Single((await callee.Get<IConferenceRepository>().GetRecentsAsync()).SelectMany(g => g));
        Assert.Equal(("Bob", false), (missed.Name, missed.Attended));

        answer = true;
        Assert.True(await calling.JoinAsync(ann).WaitAsync(TestApp.Timeout));
        await established.Task.WaitAsync(TestApp.Timeout);
        Assert.Equal("ann@video.example.com", (await callee.Get<IMeetingOrchestrator>().GetConferenceInfoAsync()).Alias);
    }

    /// <summary>
    /// A valid user provisioning link is applied to the settings; an invalid one is refused by
    /// the link's validation (ShellViewModel asks it before the service).
    /// </summary>
    [Fact]
    public async Task A_provisioning_link_is_applied_or_refused()
    {
        using TestApp app = await TestApp.StartAsync();

        ProvisionLinkDto valid = ProvisionLink(app, "alias=room@video.example.com&videoQuality=high&defaultJoin=audio&muteCameraOnJoin=true");
        Assert.True(valid.Validate(out _));
        ProvisionResultDto result = await app.Get<IProvisioningService>().ProvisionAsync(valid, userProvisioned: true);
        Assert.True(result.AliasApplied);
        Settings settings = app.Get<Settings>();
        Assert.Equal(("room@video.example.com", VideoQuality.High, MediaOption.Audio, true), (settings.Alias, settings.VideoQuality, settings.MediaOption, settings.CameraMuted));

        Assert.False(ProvisionLink(app, "alias=room&videoQuality=ultra").Validate(out _));
    }

    /// <summary>
    /// Unpackaged, the program's own PrivacyService (made without its constructor, which
    /// needs Windows device APIs) grants no launch at sign-in, so a link whose autostart differs from
    /// the stored value is refused before anything is applied.
    /// </summary>
    [Fact]
    public async Task An_unpackaged_run_refuses_a_provisioning_link_that_changes_autostart()
    {
        using TestApp app = await TestApp.StartAsync();
        var privacy = (PrivacyService)RuntimeHelpers.GetUninitializedObject(typeof(PrivacyService));
        var provisioning = ActivatorUtilities.CreateInstance<ProvisioningService>(app.Services, privacy);
        Settings settings = app.Get<Settings>();
        (bool autoStart, string alias) = (settings.AutoStart, settings.Alias);

        ProvisionResultDto result = await provisioning.ProvisionAsync(ProvisionLink(app, $"alias=other@video.example.com&autostart={!autoStart}"), userProvisioned: true);

        Assert.True(result.AutoStartFailed);
        Assert.Equal((autoStart, alias), (app.Get<Settings>().AutoStart, app.Get<Settings>().Alias));
    }

    private static ConferenceDto Board(TestApp app, string name, string? pin)
    {
        ConferenceDto board = VideoAddress.For("board@example.com", "pulse.example.com").ToConferenceDto(app.Get<IMapper>());
        (board.DisplayName, board.Pin) = (name, pin);
        return board;
    }

    internal static ProvisionLinkDto ProvisionLink(TestApp app, string query) =>
        $"quabelix-provision://settings?data={Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(query)))}".ToUserProvisionLinkDto(app.Get<IMapper>());

    private static Task UpdateSettingsAsync(TestApp app, UpdateSettingsDto update) =>
        app.Services.RunInScopeAsync<ISettingsRepository>(async repo =>
        {
            await repo.UpdateSettingsAsync(update);
            await repo.SaveChangesAsync();
            repo.RefreshSettings();
        });
}
