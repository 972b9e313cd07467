/*
 * Registers the core services on the dependency-injection container in one call: the Pulse SDK
 * types as singletons, options bound from configuration, and mapping profiles from the assembly
 * holding MappingProfile. AddApplication is the only public entry point. It runs the three private
 * steps in order and returns the same collection for chaining.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Extensions;
using WinClient.Core.Mappings;

namespace WinClient.Core;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddApplication(this IServiceCollection services, IConfiguration configuration)
    {
        AddPulse(services);
        AddConfiguration(services, configuration);
        AddMapper(services);

        return services;
    }

    private static void AddPulse(this IServiceCollection services)
    {
        services.AddSingleton<Quabelix.PulseSharp.Internal.PulseClient>();
        services.AddSingleton<Quabelix.PulseSharp.Api.PulseConnection>();
        services.AddSingleton<Quabelix.PulseSharp.Api.PulseDataSession>();
        services.AddSingleton<Quabelix.PulseSharp.Api.PulseDeviceManager>();
        services.AddSingleton<Quabelix.PulseSharp.Api.PulseConferenceController>();
        services.AddSingleton<Quabelix.PulseSharp.Api.PulseDirectory>();
        services.AddSingleton<Quabelix.PulseSharp.Internal.PulseEventInterceptor>();
        services.AddSingleton<Quabelix.PulseSharp.Api.PulseEventSubscriber>();
    }

    private static void AddConfiguration(this IServiceCollection services, IConfiguration configuration)
    {
        // GetRequiredSection throws if the BrandSettings section is missing. The extra singleton
        // lets consumers inject BrandSettings directly instead of IOptions.
        services.Configure<BrandSettings>(configuration.GetRequiredSection(nameof(BrandSettings)));
        services.AddSingleton(
            provider => provider.GetRequiredService<IOptions<BrandSettings>>().Value);

        services.Configure<DatabaseSettings>(configuration.GetRequiredSection(nameof(DatabaseSettings)));
        // Built on first resolve. DataSource is passed through FormatWith with the
        // application-data folder path from LocalSettings, and the password is read from the vault
        // entry named by VaultName. LocalSettings and IVaultStore must both be registered, or
        // resolution throws.
        services.AddSingleton(
            provider =>
            {
                var databaseSettings = provider.GetRequiredService<IOptions<DatabaseSettings>>().Value;

                databaseSettings.DataSource =
                    databaseSettings.DataSource.FormatWith(provider.GetRequiredService<LocalSettings>().ApplicationDataFolderPath);
                databaseSettings.Password =
                    provider.GetRequiredService<IVaultStore>().Retrieve(databaseSettings.VaultName).SecurePassword;

                return databaseSettings;
            });

        // Binds the whole configuration to Settings. The transient registration reads
        // IOptionsMonitor.CurrentValue, so each resolve sees values after a reload.
        services.Configure<Settings>(configuration);
        services.AddTransient(
            provider => provider.GetRequiredService<IOptionsMonitor<Settings>>().CurrentValue);

        // The cast throws InvalidCastException if the configuration passed in is not an
        // IConfigurationRoot.
        services.AddSingleton<IConfigurationRoot>((IConfigurationRoot)configuration);
    }

    private static void AddMapper(this IServiceCollection services)
    {
        services.AddAutoMapper(typeof(MappingProfile).Assembly);
    }
}
