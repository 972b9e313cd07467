/*
 * Brings the application database schema up to date when the version selector reports the app is
 * not up to date. The context comes from the registered IDbContextFactory, and migrations are
 * applied only when the provider is SQLite. With any other provider the handler does nothing and
 * still returns true.
 */
using Microsoft.UI.Xaml;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Quabelix.Logging;
using WinClient.Core.Contracts.Services;
using WinClient.Infrastructure.Persistence;

namespace WinClient.Presentation.Activation;

public class MigrationActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly IServiceProvider serviceProvider;
    private readonly IVersionSelectorService versionSelectorService;

    public MigrationActivationHandler(IServiceProvider serviceProvider, IVersionSelectorService versionSelectorService, ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.serviceProvider = serviceProvider;
        this.versionSelectorService = versionSelectorService;
    }

    protected override bool CanHandleInternal(LaunchActivatedEventArgs args)
    {
        return !versionSelectorService.UpToDate;
    }

    protected override async Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {
        await MigrateDatabaseAsync().ConfigureAwait(false);

        return true;
    }

    private async Task MigrateDatabaseAsync()
    {
        // Create the applications database and applying any pending migrations
        IDbContextFactory<ApplicationDbContext> factory = serviceProvider.GetRequiredService<IDbContextFactory<ApplicationDbContext>>();

        using ApplicationDbContext dbContext = await factory.CreateDbContextAsync().ConfigureAwait(false);

        if (dbContext.Database.IsSqlite())
        {
            // Increase the CommandTimeout in case there is a bigger database
            dbContext.Database.SetCommandTimeout(600);
            // The 600-second command timeout set above applies to the commands MigrateAsync runs
            // on this context.
            await dbContext.Database.MigrateAsync().ConfigureAwait(false);
        }
    }
}
