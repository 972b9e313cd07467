/*
 * Creates the initial database content on first install. One context from the registered factory
 * is shared by the seeder, which also receives the PulseDeviceManager, and by a SettingsRepository
 * built from that context and the configuration root. Seeding runs first, and the settings are
 * recalculated afterwards so the refresh works on the seeded data.
 */
using Microsoft.UI.Xaml;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using WinClient.Core.Contracts.Services;
using WinClient.Infrastructure.Persistence;
using WinClient.Infrastructure.Repositories;

namespace WinClient.Presentation.Activation;

public class SeedActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly IServiceProvider serviceProvider;
    private readonly IVersionSelectorService versionSelectorService;

    public SeedActivationHandler(IServiceProvider serviceProvider, IVersionSelectorService versionSelectorService, ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.serviceProvider = serviceProvider;
        this.versionSelectorService = versionSelectorService;
    }

    protected override bool CanHandleInternal(LaunchActivatedEventArgs args)
    {
        // This is the same first-install condition FeatureDetectionActivationHandler uses.
        return versionSelectorService.FirstInstall;
    }

    protected override async Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {
        await SeedDatabaseAsync().ConfigureAwait(false);

        return true;
    }

    private async Task SeedDatabaseAsync()
    {
        // Create the applications database and creating any required seeds
        IDbContextFactory<ApplicationDbContext> factory = serviceProvider.GetRequiredService<IDbContextFactory<ApplicationDbContext>>();
        using ApplicationDbContext dbContext = await factory.CreateDbContextAsync().ConfigureAwait(false);

        // Both helpers work on this one context, which is disposed when the method returns.
        ApplicationDbContextSeeder contextSeeder = new(dbContext, serviceProvider.GetRequiredService<PulseDeviceManager>());
        SettingsRepository settingsRepo = new(dbContext, serviceProvider.GetRequiredService<IConfigurationRoot>());

        await contextSeeder.SeedAsync().ConfigureAwait(false);
        settingsRepo.RefreshSettings(); // Re-calculate settings to reflect elevated overrides
    }
}
