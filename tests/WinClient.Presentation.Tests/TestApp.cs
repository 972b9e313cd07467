using System.Reflection;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Hosting.Internal;
using Microsoft.UI.Xaml;
using Quabelix.PulseSharp.Api;
using WinClient.Core;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Extensions;
using WinClient.Infrastructure;
using WinClient.Infrastructure.Persistence;
using WinClient.Infrastructure.Tests;
using WinClient.Presentation.Activation;
using WinClient.Presentation.Managers;

// The clients of one process share the native stand-in's directory and conferences (a registered
// alias rings whoever registered it, one alias is one conference), so the test classes run one
// after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinClient.Presentation.Tests;

/// <summary>
/// The program's services as Startup and App (004) build them, on a temporary data folder: the
/// shipped appsettings files and the database configuration source, AddUI, AddApplication and
/// AddInfrastructure, then App's registrations; the build validates every registration
/// (ValidateOnBuild). StartAsync runs the first-run activation handlers (vault password, migration,
/// seed) as ActivationService does and initialises the engine as InfinityActivationHandler does.
/// Linux has no Windows credential vault, DPAPI, app notifications or device-access APIs, and WinUI
/// objects cannot be created here, so these are in-test: IVaultStore and ICredentialStore (kept in
/// memory), IAppResolver, INotificationManager and ISplashService (not reached), IPrivacyService
/// (camera and microphone allowed, notifications and launch at sign-in not) and
/// IMainInteractionService (answered through Dialogs).
/// </summary>
internal sealed class TestApp : IDisposable
{
    public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

    /// <summary>
    /// A launch: only WinUI makes a real one, so it is made here without a constructor; the handlers'
    /// gates that run here read none of its properties.
    /// </summary>
    public static readonly LaunchActivatedEventArgs Launch = (LaunchActivatedEventArgs)typeof(LaunchActivatedEventArgs).CreateInstance();

    private readonly ServiceProvider provider;

    public TestApp(string environment = "Production")
    {
        Root = Directory.CreateTempSubdirectory("winclient-").FullName;
        string dataFolder = Path.Combine(Root, "Data");
        Directory.CreateDirectory(dataFolder);
        var hostEnvironment = new HostingEnvironment { EnvironmentName = environment, ApplicationName = "WinClient.Portal", ContentRootPath = AppContext.BaseDirectory };

        // Startup.ConfigureAppConfiguration on the host's default sources.
        IConfigurationRoot configuration = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json", optional: false)
            .AddJsonFile($"appsettings.{environment}.json", optional: true)
            .Add(new ApplicationDbContextConfigurationSource(hostEnvironment, dataFolder, Vault))
            .Build();
        // Startup.GetSettings: the unpackaged settings, on the temporary folder.
        var localSettings = configuration.GetRequiredSection(nameof(LocalSettings)).Get<FolderSettings>()!;
        localSettings.Folder = dataFolder;

        var services = new ServiceCollection().AddSingleton<IHostEnvironment>(hostEnvironment);
        services.AddUI(configuration);
        services.AddApplication(configuration);
        services.AddInfrastructure(configuration, hostEnvironment, localSettings);

        // App's own registrations.
        services.AddSingleton(InTest<IAppResolver>.Create().Service);
        services.AddSingleton(InTest<INotificationManager>.Create().Service);
        services.AddSingleton<INativeWindowTracker, NativeWindowTracker>();
        services.AddSingleton<INativeWindowWatcher, NativeWindowWatcher>();

        // In-test stand-ins (the last registration is the one resolved).
        services.AddSingleton<LocalSettings>(localSettings);
        services.AddSingleton<IVaultStore>(Vault);
        services.AddSingleton<ICredentialStore>(Credentials);
        services.AddSingleton(Dialogs.Service);
        services.AddSingleton(InTest<ISplashService>.Create().Service);
        services.AddSingleton(InTest<IPrivacyService>.Create((name, _) => name switch
        {
            nameof(IPrivacyService.IsDeviceAccessGranted) => true,
            nameof(IPrivacyService.IsNotificationAccessGranted) => false,
            _ => Task.FromResult(false),
        }).Service);

        provider = services.BuildServiceProvider(new ServiceProviderOptions { ValidateOnBuild = true, ValidateScopes = true });
    }

    public string Root { get; }

    public InTestVault Vault { get; } = new();

    public InTestCredentialStore Credentials { get; } = new();

    /// <summary>
    /// The main window's dialogs; tests set the answers they need.
    /// </summary>
    public InTest<IMainInteractionService> Dialogs { get; } = InTest<IMainInteractionService>.Create();

    public IServiceProvider Services => provider;

    public T Get<T>() where T : notnull => provider.GetRequiredService<T>();

    public static async Task<TestApp> StartAsync(string environment = "Production")
    {
        var app = new TestApp(environment);
        await app.Get<IVersionSelectorService>().InitializeAsync();
        await app.FirstRunAsync();

        // InfinityActivationHandler, and the server version check that ShellViewModel answers.
        await app.Get<IMeetingOrchestrator>().InitAsync(true, true);
        app.Get<PulseEventSubscriber>().Version += e => e.ServerVersion.Major >= 37;
        return app;
    }

    /// <summary>
    /// The first-run handlers in ActivationService's order, each behind its own gate (the version
    /// selector must be initialised, as ActivationService.LaunchAsync does first).
    /// </summary>
    public async Task FirstRunAsync()
    {
        foreach (IActivationHandler handler in Get<IEnumerable<IActivationHandler>>()
            .Where(h => h is VaultActivationHandler or MigrationActivationHandler or SeedActivationHandler))
        {
            Assert.True(handler.CanHandle(Launch) && await handler.HandleAsync(Launch), handler.GetType().Name);
        }
    }

    public void Dispose()
    {
        provider.Dispose();
        SqliteConnection.ClearAllPools();
        Directory.Delete(Root, recursive: true);
    }
}

/// <summary>
/// An in-test implementation of T: events may be subscribed (nothing raises them), every call goes
/// to Answer, which by default fails the test as not reached.
/// </summary>
internal class InTest<T> : DispatchProxy where T : class
{
    public Func<string, object?[], object?> Answer { get; set; } =
        (name, _) => throw new NotSupportedException($"{typeof(T).Name}.{name} is not reached in these tests.");

    public T Service => (T)(object)this;

    public static InTest<T> Create(Func<string, object?[], object?>? answer = null)
    {
        var proxy = (InTest<T>)(object)Create<T, InTest<T>>();
        proxy.Answer = answer ?? proxy.Answer;
        return proxy;
    }

    protected override object? Invoke(MethodInfo? method, object?[]? args) =>
        method!.IsSpecialName && (method.Name.StartsWith("add_") || method.Name.StartsWith("remove_")) ? null : Answer(method.Name, args ?? []);
}
