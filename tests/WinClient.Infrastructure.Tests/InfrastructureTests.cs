using AutoMapper;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.NativeEnums;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;
using WinClient.Infrastructure.Persistence;
using WinClient.Infrastructure.Persistence.CompiledModels;

namespace WinClient.Infrastructure.Tests;

public class InfrastructureTests
{
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

    /// <summary>
    /// First run: the database is created by the migration, seeded with the default settings
    /// and the engine's devices, and encrypted. Production uses the compiled model and writes the
    /// log through the first sink, Development builds the model at runtime and uses the second.
    /// </summary>
    [Theory]
    [InlineData("Production")]
    [InlineData("Development")]
    public async Task NewDatabase_IsMigratedSeededAndLocked(string environment)
    {
        using TestApp app = await TestApp.StartAsync(environment);

        Settings settings = app.Get<Settings>();
        Assert.Equal(VideoQuality.Medium, settings.VideoQuality);
        Assert.Equal(MediaOption.Video, settings.MediaOption);
        Assert.Equal("Quabelix", settings.ApplicationName);
        Assert.True(settings.ShowEula);

        IList<DeviceModel> cameras = await app.Get<IDeviceRepository>().GetCamerasAsync();
        Assert.NotEmpty(cameras);
        Assert.Equal(app.Get<PulseDeviceManager>().Cameras.Select(c => c.Uid).Order(), cameras.Select(c => c.Uid).Order());

        using (ApplicationDbContext dbContext = app.Get<IDbContextFactory<ApplicationDbContext>>().CreateDbContext())
        {
            Assert.Equal(environment == "Production", dbContext.Model is ApplicationDbContextModel);
        }

        // Another password is refused.
        string dataSource = app.Get<DatabaseSettings>().DataSource;
        using var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = dataSource, Password = "another" }.ConnectionString);
        Assert.Throws<SqliteException>(() =>
        {
            connection.Open();
            using SqliteCommand command = connection.CreateCommand();
            command.CommandText = "SELECT COUNT(*) FROM Settings";
            command.ExecuteScalar();
        });

        // The maker's logging abstraction writes through Serilog into the file LocalSettings names.
        app.Get<Quabelix.Logging.ILoggerFactory>().Create("Test").Warn("Seeded {Environment}", environment);
        using var log = new StreamReader(new FileStream(app.Get<LocalSettings>().AppLogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
        Assert.Contains($"[WRN] Seeded {environment}", log.ReadToEnd());
    }

    /// <summary>
    /// A joined meeting is saved as recent, found by alias text in the local search,
    /// starred and unstarred; a meeting with history stays in Recent when unstarred.
    /// </summary>
    [Fact]
    public async Task JoinedMeeting_IsRecent_Searchable_AndStarred()
    {
        using TestApp app = await TestApp.StartAsync();
        ConferenceDto joined = VideoAddress.For("meet.alice", "video.example.com").ToConferenceDto(app.Get<IMapper>());
        joined.Initiate();
        joined.Terminate();

        // ConferenceViewModel.PersistConferenceAsync on leaving.
        await app.Services.RunInScopeAsync<IConferenceRepository>(async repo =>
        {
            await repo.UpsertAttendedAsync(joined);
            Assert.True(await repo.SaveChangesAsync());
        });

        RecentMeetingModel recent = Assert.Single((await app.Get<IConferenceRepository>().GetRecentsAsync()).SelectMany(g => g));
        Assert.Equal(("meet.alice", "video.example.com", true, false), (recent.Alias, recent.Server, recent.Attended, recent.Starred));

        IGrouping<string, SearchedMeetingModel> found = Assert.Single(await app.Get<IConferenceRepository>().SearchAsync(" alice "));
        Assert.Equal("Search_RecentGroup", found.Key);
        Assert.Empty(await app.Get<IConferenceRepository>().SearchAsync("bob"));

        SearchedMeetingModel starred = await app.Get<IConferenceRepository>().StarUnStarAsync(Assert.Single(found));
        Assert.True(starred.Starred);
        Assert.Equal("meet.alice", Assert.Single(await app.Get<IConferenceRepository>().GetFavoritesAsync()).Alias);
        Assert.Equal("Search_FavoritesGroup", Assert.Single(await app.Get<IConferenceRepository>().SearchAsync("alice")).Key);

        SearchedMeetingModel unstarred = await app.Get<IConferenceRepository>().StarUnStarAsync(starred);
        Assert.False(unstarred.Starred);
        Assert.Empty(await app.Get<IConferenceRepository>().GetFavoritesAsync());
        Assert.Single((await app.Get<IConferenceRepository>().GetRecentsAsync()).SelectMany(g => g));
    }

    /// <summary>
    /// The display name is saved and read back through the settings. Missed calls are
    /// stored; a second call from the same caller reuses the stored meeting.
    /// </summary>
    [Fact]
    public async Task DisplayName_AndMissedCalls_ArePersisted()
    {
        using TestApp app = await TestApp.StartAsync();

        // NameViewModel (through SettingsPageViewModel.UpdateSettingsAsync).
        ISettingsRepository settingsRepo = app.Get<ISettingsRepository>();
        await settingsRepo.UpdateSettingsAsync(new UpdateSettingsDto { DisplayName = "Ann Lee" });
        Assert.True(await settingsRepo.SaveChangesAsync());
        settingsRepo.RefreshSettings();
        Assert.Equal("Ann Lee", app.Get<Settings>().DisplayName);

        // ShellViewModel.OnCallMissedAsync, twice.
        for (uint id = 1; id <= 2; id++)
        {
            var call = new IncomingCall(id, (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() * 1000, "bob@video.example.com", "ann@video.example.com",
                "bob@video.example.com", "Bob", PulseRegistrationIncomingCallSourceType.PULSE_REGISTRATION_INCOMING_CALL_SOURCE_DEVICE);
            await app.Services.RunInScopeAsync<IConferenceRepository>(async repo =>
            {
                ConferenceDto conference = await repo.GetIncomingAsync(call);
                Assert.Equal(MediaOption.Video, conference.MediaOption);
                conference.Initiate(null, call.Timestamp, null, null, null);
                await repo.UpsertMissedAsync(conference);
                Assert.True(await repo.SaveChangesAsync());
            });
        }

        RecentMeetingModel[] missed = (await app.Get<IConferenceRepository>().GetRecentsAsync()).SelectMany(g => g).ToArray();
        Assert.Equal(2, missed.Length);
        Assert.All(missed, m => Assert.Equal(("Bob", "bob@video.example.com", false), (m.Name, m.Alias, m.Attended)));
        Assert.Single(missed.Select(m => m.ConferenceId).Distinct());
    }

    /// <summary>
    /// Registering with user name and password on the engine, signing out and in
    /// again with the stored credential, and forgetting it. A host the engine cannot resolve is
    /// refused and nothing is stored.
    /// </summary>
    [Fact]
    public async Task SignIn_AndSignOut_ChangeRegisteredState()
    {
        using TestApp app = await TestApp.StartAsync();
        IIdentityService identity = app.Get<IIdentityService>();

        Assert.False(await identity.SignInAsync(Login("alice@video.example.com", "bad host!")).WaitAsync(Timeout));
        Assert.False(identity.IsRegistered);
        Assert.Null(app.Credentials.Retrieve());

        Assert.True(await identity.SignInAsync(Login("alice@video.example.com", "video.example.com")).WaitAsync(Timeout));
        Assert.True(app.Get<IIdentityService>().IsRegistered);
        Settings settings = app.Get<Settings>();
        Assert.Equal(("alice@video.example.com", "video.example.com"), (settings.Alias, settings.Host));
        Assert.Equal("alice", app.Credentials.Retrieve()!.UserName);

        Assert.True(await identity.SignOutAsync().WaitAsync(Timeout));
        Assert.False(identity.IsRegistered);
        // Signing in with what is stored (as at the next start), through a service that reads the
        // settings as they are now.
        identity = app.Get<IIdentityService>();
        Assert.True(await identity.SignInAsync().WaitAsync(Timeout));
        Assert.True(identity.IsRegistered);

        Assert.True(await identity.SignOutAsync(rememberMe: false).WaitAsync(Timeout));
        Assert.False(identity.IsRegistered);
        Assert.Null(app.Credentials.Retrieve());
        Assert.False(await app.Get<IIdentityService>().SignInAsync().WaitAsync(Timeout));
    }

    private static LoginDto Login(string alias, string host) =>
        new(new EndpointDto(alias, host), new CredentialDto("alice", "secret".ToSecureString()));
}
