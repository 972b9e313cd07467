/*
 * Builds one generic host at construction and keeps it for the object's lifetime as the source of
 * every resolved service. The constructor does four things: it turns on container validation in
 * development or testing, adds a configuration source for the application database in a folder
 * chosen by whether the app runs packaged, registers UI, application and infrastructure services,
 * and finally runs the caller's registrations. GetService resolves from that host. GetSettings
 * binds the LocalSettings section for the infrastructure registration.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using WinClient.Core;
using WinClient.Core.Configuration;
using WinClient.Core.Extensions;
using WinClient.Core.Helpers;
using WinClient.Infrastructure;
using WinClient.Infrastructure.Persistence;
using WinClient.Presentation.Services;
using WinClient.Presentation.Utilities.Configuration;

namespace WinClient.Presentation;

public class Startup
{
    /// <summary>
    /// This is marked as readonly as it's only created once at construction and
    /// is then shared (within same thread) and not expected to be manipulated.
    /// Consumers of this should just execute and return values based on underlying
    /// application state.
    /// </summary>
    private readonly IHost host;

    public Startup(Action<IServiceCollection> configureServices)
    {
        host = Host
            .CreateDefaultBuilder()
            .UseDefaultServiceProvider((context, options) =>
            {
                // Build-time and scope validation are enabled only in these environments, so
                // elsewhere a bad registration surfaces only when it is resolved.
                if (context.HostingEnvironment.IsDevelopment() || context.HostingEnvironment.IsTesting())
                {
                    options.ValidateOnBuild = true;
                    options.ValidateScopes = true;
                }
            })
            .UseContentRoot(AppContext.BaseDirectory)
            .ConfigureAppConfiguration((context, builder) =>
            {
                // A packaged app stores data in its own local folder; otherwise a subfolder of the
                // user's local application data is used.
                var databasePath = RuntimeHelper.IsMSIX
                    ? global::Windows.Storage.ApplicationData.Current.LocalFolder.Path
                    : Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        "Contoso.WinClient\\ApplicationData");

                builder.Add(new ApplicationDbContextConfigurationSource(
                    context.HostingEnvironment,
                    databasePath, new VaultStore()));
            })
            .ConfigureServices((context, services) =>
            {
                services.AddUI(context.Configuration);
                services.AddApplication(context.Configuration);
                // GetSettings reads context.Configuration, which already includes the database
                // configuration source added above.
                services.AddInfrastructure(
                    context.Configuration,
                    context.HostingEnvironment,
                    GetSettings(context.Configuration));

                // The caller's registrations run last, so they can add to the earlier
                // registrations.
                configureServices.Invoke(services);
            })
            .Build();
    }

    /// <summary>
    /// The type pattern makes both a null result and an instance of another type throw.
    /// </summary>
    public T GetService<T>()
        where T : class
        => host.Services.GetService(typeof(T)) is not T service
            ? throw new ArgumentException($"{typeof(T)} needs to be registered in ConfigureServices within App.xaml.cs.")
            : service;

    private LocalSettings GetSettings(IConfiguration configuration)
    {
        // A missing LocalSettings section makes startup throw here rather than binding an empty
        // object.
        var section = configuration.GetRequiredSection(nameof(LocalSettings));

        return RuntimeHelper.IsMSIX
            ? section.Get<PackagedSettings>()
            : section.Get<UnPackagedSettings>();
    }
}
