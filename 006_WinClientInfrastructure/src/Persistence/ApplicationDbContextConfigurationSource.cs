/*
 * Configuration source that picks the vault entry name from the host environment and points at
 * Client.db under the given app-data folder. It hands both to a new provider on each Build.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Extensions;

namespace WinClient.Infrastructure.Persistence;

public class ApplicationDbContextConfigurationSource : IConfigurationSource
{
    private readonly IVaultStore vaultStore;
    private readonly string vaultName;
    private readonly string dataSource;

    public ApplicationDbContextConfigurationSource(IHostEnvironment environment, string appDataFolder, IVaultStore vaultStore)
    {
        this.vaultStore = vaultStore;

        // Development and testing each read a separate vault entry from production.
        vaultName = environment.IsDevelopment() ? "Client/Dev" : environment.IsTesting() ? "Client/Test" : "Client";
        dataSource = $"{appDataFolder}\\Client.db";
    }

    public IConfigurationProvider Build(IConfigurationBuilder builder)
    {
        return new ApplicationDbContextConfigurationProvider(vaultStore, vaultName, dataSource);
    }
}
