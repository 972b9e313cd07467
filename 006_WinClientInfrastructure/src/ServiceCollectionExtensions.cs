/*
 * Registers the infrastructure layer with dependency injection: a SQLite database context and its
 * factory, the repositories, the storage and identity services, and Serilog-based logging.
 * AddInfrastructure is the only public entry point and runs the four private steps in a fixed
 * order. The logging step also changes things outside the service collection. It writes the app
 * log path into the passed configuration before Serilog reads it. It also sets process-wide
 * GStreamer debug environment variables that send the Pulse SDK log to its own file.
 */
using System.Data.Common;
using Destructurama;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Storage;
using WinClient.Core.Extensions;
using WinClient.Infrastructure.Identity;
using WinClient.Infrastructure.Monitoring;
using WinClient.Infrastructure.Persistence;
using WinClient.Infrastructure.Persistence.CompiledModels;
using WinClient.Infrastructure.Repositories;
using WinClient.Infrastructure.Services;
using WinClient.Infrastructure.Storage;
using Microsoft.Extensions.Logging;
using Quabelix.Logging;
using Quabelix.Logging.MicrosoftExtensions;
using Microsoft.Data.Sqlite;
using Serilog;
using Serilog.Extensions.Logging;

namespace WinClient.Infrastructure;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddInfrastructure(this IServiceCollection services, IConfiguration configuration, IHostEnvironment environment, LocalSettings settings)
    {
        services.AddStore(environment);
        services.AddRepositories();
        services.AddServices();
        services.AddLogging(configuration, environment, settings);

        return services;
    }

    private static void AddStore(this IServiceCollection services, IHostEnvironment environment)
    {
        // One options callback is shared by both registrations below, so the context and the
        // factory build the same connection. It runs each time a context is created, so
        // DatabaseSettings must be resolvable at that point.
        Action<IServiceProvider, DbContextOptionsBuilder> builder = (provider, options) =>
        {
            DatabaseSettings databaseSettings = provider.GetRequiredService<DatabaseSettings>();
            DbConnectionStringBuilder connectionStringBuilder = new SqliteConnectionStringBuilder
            {
                DataSource = databaseSettings.DataSource,
                Password = databaseSettings.Password.ToPlainString(),
            };
            // Migrations are looked up in the assembly that holds ApplicationDbContext.
            options.UseSqlite(
                connectionStringBuilder.ConnectionString,
                sqlOptions => sqlOptions
                    .MigrationsAssembly(typeof(ApplicationDbContext).Assembly.FullName));

            // In production the context uses the precompiled ApplicationDbContextModel.Instance
            // instead of a model built from the context, so the two have to match.
            if (environment.IsProduction())
            {
                options.UseModel(ApplicationDbContextModel.Instance);
            }
        };

        // Transient for both the context and its options, so each resolution of
        // IApplicationDbContext gets a fresh context.
        services.AddDbContext<IApplicationDbContext, ApplicationDbContext>(
            builder,
            ServiceLifetime.Transient,
            ServiceLifetime.Transient);

        // The factory lets callers create and own short-lived contexts, built with the same
        // callback.
        services.AddDbContextFactory<ApplicationDbContext>(
            builder,
            ServiceLifetime.Transient);
    }

    private static void AddRepositories(this IServiceCollection services)
    {
        services.AddTransient<IConferenceRepository, ConferenceRepository>();
        services.AddTransient<IDeviceRepository, DeviceRepository>();
        services.AddTransient<ISettingsRepository, SettingsRepository>();
        services.AddTransient<ISecureSettingsRepository, SecureSettingsRepository>();
    }

    private static void AddServices(this IServiceCollection services)
    {
        // These singletons share one instance for the app's lifetime, while the identity services
        // below get a new instance per resolution.
        services.AddSingleton<IUserStore, UserStore>();
        services.AddSingleton<IFileService, FileService>();
        services.AddSingleton<IDirectoryService, DirectoryService>();
        services.AddSingleton<ILocalStorage, LocalStorage>();
        services.AddSingleton<IDateTimeService, DateTimeService>();

        services.AddTransient<IIdentityService, IdentityService>();
        services.AddTransient<IIdentityValidator, IdentityValidator>();
    }

    private static void AddLogging(
        this IServiceCollection services,
        IConfiguration configuration,
        IHostEnvironment environment,
        LocalSettings settings)
    {
        // Picks the Serilog:WriteTo entry to adjust: 0 in production and 1 otherwise, so the
        // configuration must list the sinks in that order.
        int logDestinationIndex = environment.IsProduction() ? 0 : 1;
        // Fails at startup if the chosen sink entry has no Name, before its path is overwritten.
        ArgumentNullException.ThrowIfNull(configuration[$"Serilog:WriteTo:{logDestinationIndex}:Name"]);
        // This overrides the sink's path inside the configuration itself, so it has to come before
        // ReadFrom.Configuration below.
        configuration[$"Serilog:WriteTo:{logDestinationIndex}:Args:path"] = settings.AppLogFilePath;

        // Sinks and levels come from configuration, and the two policies are added on top of
        // attribute-based destructuring.
        Serilog.Core.Logger seriLogger = new LoggerConfiguration()
            .ReadFrom.Configuration(configuration)
            .Destructure.UsingAttributes()
                .Destructure.With<IncludeFieldsPolicy>()
                .Destructure.With<RedactSensitivePropertiesPolicy>()
            .CreateLogger();

        services.AddLogging(builder =>
        {
            // Passing dispose: false stops the logging provider from disposing the Serilog logger
            // built here.
            builder.AddSerilog(seriLogger, dispose: false);
        });

        // Lets code that depends on the Quabelix logging abstraction write through the same Serilog
        // pipeline.
        services.AddSingleton<Quabelix.Logging.ILoggerFactory>(provider =>
            new MsExtLoggerFactory(provider.GetRequiredService<Microsoft.Extensions.Logging.ILoggerFactory>()));

        // Pulse SDK Logging
        FileInfo pulseLogFile = new(settings.PulseLogFilePath);
        // Creates the log file's folder, and does nothing if the folder already exists.
        pulseLogFile.Directory!.Create();
        // These process-wide variables send GStreamer debug output, without colour codes, into the
        // Pulse log file.
        Environment.SetEnvironmentVariable("GST_DEBUG_FILE_NO_COLOR", "1");
        Environment.SetEnvironmentVariable("GST_DEBUG_FILE", settings.PulseLogFilePath);

        // When IsDebug is false, GST_DEBUG is always overwritten, and any value already set is
        // replaced.
        if (!environment.IsDebug())
        {
            // For Production use the following log settings instead
            Environment.SetEnvironmentVariable("GST_DEBUG",
                "WARN,pulse*:INFO,mfvideosrc:INFO,pmx_device_session_debug:INFO");
        }
        else
        {
            // For Development check if no environment variable exists, use default of warnings
            if ((Environment.GetEnvironmentVariable("GST_DEBUG") ?? "").IsNullOrEmptyOrWhiteSpace())
            {
                // A debug run keeps any non-blank GST_DEBUG it already has. Otherwise it uses the
                // same string as above, except that the pulse* categories are raised to DEBUG.
                Environment.SetEnvironmentVariable("GST_DEBUG",
                    "WARN,pulse*:DEBUG,mfvideosrc:INFO,pmx_device_session_debug:INFO");
            }
        }
    }
}
