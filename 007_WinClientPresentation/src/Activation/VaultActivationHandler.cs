/*
 * On a first install whose database file does not exist yet, seeds a database password into the
 * vault store before other launch handling. The file path is the configured data source formatted
 * with the local application data folder. The vault store is resolved from the service provider
 * only when handling runs, and the result is true once seeding finishes.
 */
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Quabelix.Logging;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Extensions;
using WinClient.Infrastructure.Persistence;
using Microsoft.UI.Xaml;

namespace WinClient.Presentation.Activation;

public class VaultActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
  private readonly DatabaseSettings databaseSettings;
  private readonly LocalSettings localSettings;
  private readonly IVersionSelectorService versionSelectorService;
  private readonly IServiceProvider serviceProvider;

  public VaultActivationHandler(
    IOptions<DatabaseSettings> databaseSettingsOptions,
    LocalSettings localSettings,
    IVersionSelectorService versionSelectorService,
    IServiceProvider serviceProvider,
    ILoggerFactory loggerFactory) : base(loggerFactory)
  {
    databaseSettings = databaseSettingsOptions.Value;
    this.localSettings = localSettings;
    this.versionSelectorService = versionSelectorService;
    this.serviceProvider = serviceProvider;
  }

  protected override bool CanHandleInternal(LaunchActivatedEventArgs args) =>
    versionSelectorService.FirstInstall && !DatabaseExists();

  protected override Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args) =>
    SeedPasswordAsync().ContinueWith(t => { t.GetAwaiter().GetResult(); return true; });

  private Task SeedPasswordAsync()
  {
    var seeder = new ApplicationDbPasswordSeeder(serviceProvider.GetRequiredService<IVaultStore>(), databaseSettings);
    return seeder.SeedAsync();
  }

  /// <summary>
  /// If this file is already present, CanHandleInternal is false and no password is seeded, even on
  /// a first install.
  /// </summary>
  private bool DatabaseExists() => File.Exists(databaseSettings.DataSource.FormatWith(localSettings.ApplicationDataFolderPath));
}
