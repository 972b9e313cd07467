using System.Reflection;
using System.Runtime.CompilerServices;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Storage;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;
using WinClient.Presentation.Services;

namespace WinClient.Presentation.Tests;

/// <summary>
/// The settings jobs: admin provisioning and the settings window's pages. Their view models and
/// ShellViewModel need a UI thread (DispatcherQueue), so the services they call are called here as
/// they call them.
/// </summary>
public class SettingsTests
{
    /// <summary>
    /// AdminProvisionActivationHandler reads its link from AppInstance (Windows-only), so its body
    /// is followed through what it calls. On a first install from a trusted launcher it runs
    /// ShellViewModel's LinkAdminProvisioningCommand, whose services (the admin link, its validation,
    /// ProvisionAsync with userProvisioned false) apply the link's settings with no prompt. The
    /// program's ProcessRunner vouches for no launcher it cannot inspect (WMI: none here), so such a
    /// launch applies nothing, as a later start does (no first install: the gate the first-run
    /// handlers share, tested in PresentationTests).
    /// </summary>
    [Fact]
    public async Task An_admin_link_is_applied_on_a_first_install_from_a_trusted_launcher_only()
    {
        using TestApp app = await TestApp.StartAsync();
        Assert.True(app.Get<IVersionSelectorService>().FirstInstall);
        Assert.Null(app.Get<IProcessRunner>().IsTrustedOrigin());

        ProvisionLinkDto link = "quabelix-provision://settings?alias=room@video.example.com&videoQuality=high&defaultJoin=presentation&muteMicrophoneOnJoin=true"
            .ToAdminProvisionLinkDto(app.Get<IMapper>());
        Assert.True(link.Validate(out _));
        ProvisionResultDto result = await app.Get<IProvisioningService>().ProvisionAsync(link, false);

        Settings settings = app.Get<Settings>();
        Assert.Equal((true, "room@video.example.com", VideoQuality.High, MediaOption.Preso, true),
            (result.AliasApplied, settings.Alias, settings.VideoQuality, settings.MediaOption, settings.MicrophoneMuted));
    }

    /// <summary>
    /// What each settings page saves (one change at a time, as the pages'
    /// handlers save it: update, save, refresh) is read where the program reads it: the picked
    /// devices and the quality by the join page and the engine, the joining options and developer
    /// flags by the conference the join path builds and its connection, crash dumps at the next
    /// (elevated) start, whose registry work is Windows-only. The theme is kept for the next start by
    /// the program's ThemeSelectorService, and start with Windows is refused unpackaged, both made
    /// without their constructors (Windows-only dispatcher, UI settings and device access).
    /// </summary>
    [Fact]
    public async Task Settings_pages_save_what_the_meeting_and_the_next_start_read()
    {
        using TestApp app = await TestApp.StartAsync();
        IMapper mapper = app.Get<IMapper>();

        // Multimedia: the Pick commands connect the picked devices, which the join page then takes (its
        // own repository); the quality handler saves the quality, then applies it to the engine.
        IDeviceRepository devices = app.Get<IDeviceRepository>();
        uint[] picked = [(await devices.GetCamerasAsync())[^1].Uid, (await devices.GetMicrophonesAsync())[^1].Uid, (await devices.GetSpeakersAsync())[^1].Uid];
        foreach (uint uid in picked)
        {
            await app.Get<IDeviceOrchestrator>().SelectDeviceAsync(uid);
        }

        devices = app.Get<IDeviceRepository>();
        DeviceModel?[] available = [await devices.GetAvailableCameraAsync(), await devices.GetAvailableMicrophoneAsync(), await devices.GetAvailableSpeakerAsync()];
        Assert.Equal(picked, available.Select(d => d!.Uid));
        await SaveAsync(app, new UpdateSettingsDto { VideoQuality = VideoQuality.High.ToString() });
        await app.Get<IMeetingOrchestrator>().SetVideoQualityAsync();
        uint high = VideoQuality.High.ToMaxTransmissionBitRate(mapper);
        Assert.Equal(high, app.Get<PulseConnection>().GetBandWidth());

        // Joining, Privacy and analytics, Developer tools.
        await SaveAsync(app, new() { DisplayName = "Ann Lee" }, new() { MediaOption = MediaOption.Audio.ToString() },
            new() { CameraMuted = true.ToString() }, new() { MicrophoneMuted = true.ToString() }, new() { EnableCrashDumpsCollecting = true.ToString() },
            new() { EnableDirectMedia = true.ToString() }, new() { AllowUnregisteredMode = true.ToString() });
        ConferenceDto conference = VideoAddress.For("board@example.com", "pulse.example.com").ToConferenceDto(mapper);
        Assert.Equal(("Ann Lee", MediaOption.Audio, true, true, high),
            (conference.DisplayName, conference.MediaOption, conference.CameraMuted, conference.MicrophoneMuted, conference.Bandwidth));
        SipConnection connection = conference.ToSipConnection(mapper);
        Assert.Equal(("Ann Lee", true, true), (connection.DisplayName, connection.EnableDirectMedia, connection.AllowUnregisteredMode));
        Assert.True(app.Get<Settings>().EnableCrashDumpsCollecting);

        // Advanced: the theme switch, read again at the next start (a new settings store on the same
        // folder); start with Windows offers no switch and a toggle springs back to off.
        await Themes(app.Get<ILocalSettingsService>()).SetThemeAsync(VisualTheme.Dark);
        ThemeSelectorService next = Themes(ActivatorUtilities.CreateInstance<LocalSettingsService>(app.Services));
        await next.InitializeAsync();
        Assert.Equal(VisualTheme.Dark, next.Theme);
        var privacy = (PrivacyService)RuntimeHelpers.GetUninitializedObject(typeof(PrivacyService));
        Assert.Equal((false, false, false), (await privacy.IsStartupAccessGrantedAsync(), await privacy.IsStartupAccessEnabledAsync(), await privacy.EnableStartupAccessAsync()));
    }

    /// <summary>
    /// The About page's lines, as AboutSettingsViewModel reads them: the app's and the engine's
    /// versions, and the licences from the Assets beside the app, also when it starts from another
    /// working folder (unpackaged, as from a shortcut).
    /// </summary>
    [Fact]
    public async Task About_shows_the_versions_and_the_licences_from_the_app_folder()
    {
        using TestApp app = await TestApp.StartAsync();
        IVersioningService versioning = app.Get<IVersioningService>();

        Assert.Equal($"Quabelix v{typeof(VersioningService).Assembly.GetName().Version}", versioning.GetAppVersionDescription(app.Get<Settings>().ApplicationName));
        string workingFolder = Environment.CurrentDirectory;
        Environment.CurrentDirectory = Path.GetTempPath();
        try
        {
            Assert.StartsWith("Pulse v", versioning.GetPulseVersionDescription());
        }
        finally
        {
            Environment.CurrentDirectory = workingFolder;
        }
        string[]? licences = await app.Get<IFileService>().ReadAsync(Path.Combine("WinClient.Presentation", "Assets"), "Licenses.txt");
        Assert.Contains("SQLite3 Multiple Ciphers - MIT License, Ulrich Telle", licences!);
    }

    private static async Task SaveAsync(TestApp app, params UpdateSettingsDto[] changes)
    {
        foreach (UpdateSettingsDto change in changes)
        {
            await app.Services.RunInScopeAsync<ISettingsRepository>(async repo =>
            {
                await repo.UpdateSettingsAsync(change);
                Assert.True(await repo.SaveChangesAsync());
                repo.RefreshSettings();
            });
        }
    }

    /// <summary>
    /// The program's ThemeSelectorService without its constructor, given the two services that
    /// SetThemeAsync and InitializeAsync use (no window is open).
    /// </summary>
    private static ThemeSelectorService Themes(ILocalSettingsService store)
    {
        var themes = (ThemeSelectorService)RuntimeHelpers.GetUninitializedObject(typeof(ThemeSelectorService));
        FieldInfo Field(string name) => typeof(ThemeSelectorService).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!;
        Field("localSettingsService").SetValue(themes, store);
        Field("appResolver").SetValue(themes, InTest<IAppResolver>.Create((_, _) => Array.Empty<IBaseWindow>()).Service);
        return themes;
    }
}
