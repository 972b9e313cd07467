using System.Reflection;
using System.Security;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Hosting.Internal;
using Microsoft.Extensions.Options;
using Quabelix.PulseSharp.Api;
using WinClient.Core;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Infrastructure;
using WinClient.Infrastructure.Persistence;
using WinClient.Infrastructure.Repositories;

namespace WinClient.Infrastructure.Tests;

/// <summary>
/// The program's wiring on a temporary data folder: the shipped appsettings files and the database
/// configuration source as Startup adds them, AddApplication and AddInfrastructure, then the
/// first-run steps of 007's activation handlers (vault password, migration, seed) and the engine
/// set-up. Only what 007 (Windows) registers is supplied here: LocalSettings pointing at the
/// temporary folder, and in-test stand-ins for the OS services (see below).
/// </summary>
internal sealed class TestApp : IDisposable
{
    private readonly ServiceProvider provider;

    private TestApp(string environment)
    {
        Root = Directory.CreateTempSubdirectory("winclient-").FullName;
        var hostEnvironment = new HostingEnvironment { EnvironmentName = environment, ContentRootPath = AppContext.BaseDirectory };
        string dataFolder = Path.Combine(Root, "Data");

        IConfigurationRoot configuration = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json", optional: false)
            .AddJsonFile($"appsettings.{environment}.json", optional: true)
            .Add(new ApplicationDbContextConfigurationSource(hostEnvironment, dataFolder, Vault))
            .Build();

        LocalSettings localSettings = configuration.GetRequiredSection(nameof(LocalSettings)).Get<FolderSettings>()!;
        ((FolderSettings)localSettings).Folder = dataFolder;
        Directory.CreateDirectory(dataFolder);

        provider = new ServiceCollection()
            .AddSingleton(localSettings)
            .AddSingleton<IVaultStore>(Vault)
            .AddSingleton<ICredentialStore>(Credentials)
            .AddSingleton(NotReached<IMeetingOrchestrator>.Create())
            .AddApplication(configuration)
            .AddInfrastructure(configuration, hostEnvironment, localSettings)
            .BuildServiceProvider(new ServiceProviderOptions { ValidateOnBuild = true, ValidateScopes = true });
    }

    public string Root { get; }

    public InTestVault Vault { get; } = new();

    public InTestCredentialStore Credentials { get; } = new();

    public IServiceProvider Services => provider;

    public T Get<T>() where T : notnull => provider.GetRequiredService<T>();

    public static async Task<TestApp> StartAsync(string environment = "Production")
    {
        var app = new TestApp(environment);

        // VaultActivationHandler: the database password is created once, in the vault.
        await new ApplicationDbPasswordSeeder(app.Vault, app.Get<IOptions<DatabaseSettings>>().Value).SeedAsync();

        // MigrationActivationHandler and SeedActivationHandler.
        var factory = app.Get<IDbContextFactory<ApplicationDbContext>>();
        using (ApplicationDbContext dbContext = await factory.CreateDbContextAsync())
        {
            await dbContext.Database.MigrateAsync();
        }
        using (ApplicationDbContext dbContext = await factory.CreateDbContextAsync())
        {
            await new ApplicationDbContextSeeder(dbContext, app.Get<PulseDeviceManager>()).SeedAsync();
            new SettingsRepository(dbContext, app.Get<IConfigurationRoot>()).RefreshSettings();
        }

        // MeetingOrchestrator.InitAsync: the engine's Infinity (registration) and media features.
        app.Get<PulseConnection>().Setup(infinity: true, media: true);
        return app;
    }

    public void Dispose()
    {
        provider.Dispose();
        SqliteConnection.ClearAllPools();
        Directory.Delete(Root, recursive: true);
    }
}

/// <summary>
/// 007's UnPackagedSettings/PackagedSettings point at the user's profile; here the data folder
/// is the temporary one.
/// </summary>
internal sealed class FolderSettings : LocalSettings
{
    public string Folder { get; set; } = string.Empty;

    public override string ApplicationDataFolderPath => Folder;
}

/// <summary>
/// Stands in for 007's VaultStore (the Windows credential vault, which Linux lacks).
/// </summary>
internal sealed class InTestVault : IVaultStore
{
    private readonly Dictionary<string, string> entries = new();

    public CredentialDto Retrieve(string credentialName) =>
        entries.TryGetValue(credentialName, out string? password) ? new CredentialDto(credentialName, password.ToSecureString()) : null!;

    public Task SaveAsync(CredentialDto credential)
    {
        entries[credential.UserName] = credential.SecurePassword.ToPlainString();
        return Task.CompletedTask;
    }

    public Task RemoveAsync(string credentialName)
    {
        entries.Remove(credentialName);
        return Task.CompletedTask;
    }
}

/// <summary>
/// Stands in for 007's CredentialStore, which keeps the credential DPAPI-encrypted (Windows only);
/// here it is kept in memory.
/// </summary>
internal sealed class InTestCredentialStore : ICredentialStore
{
    private readonly Dictionary<string, string> secrets = new();
    private (string UserName, string Password)? credential;

    public Task<bool> SaveAsync(CredentialDto credential)
    {
        this.credential = (credential.UserName, credential.SecurePassword.ToPlainString());
        return Task.FromResult(true);
    }

    public Task<bool> SaveAsync(string key, SecureString secureValue)
    {
        secrets[key] = secureValue.ToPlainString();
        return Task.FromResult(true);
    }

    public Task<bool> RemoveAsync(string credentialName)
    {
        credential = null;
        return Task.FromResult(true);
    }

    public CredentialDto? Retrieve() =>
        credential is { } c ? new CredentialDto(c.UserName, c.Password.ToSecureString()) : null;

    public Task<SecureString?> RetrieveAsync(string key) =>
        Task.FromResult(secrets.TryGetValue(key, out string? value) ? value.ToSecureString() : null);
}

/// <summary>
/// A dependency these tests never reach (the directory search of registered users, in 007).
/// </summary>
internal class NotReached<T> : DispatchProxy where T : class
{
    public static T Create() => Create<T, NotReached<T>>();

    protected override object? Invoke(MethodInfo? targetMethod, object?[]? args) =>
        throw new NotSupportedException($"{typeof(T).Name}.{targetMethod?.Name} is not reached in these tests.");
}
