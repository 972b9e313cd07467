/*
 * On launches with elevated privileges, applies the stored crash-dump setting to the crash
 * reporting service, so that the service state matches Settings.EnableCrashDumpsCollecting.
 */
using Microsoft.UI.Xaml;
using Quabelix.Logging;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Services;

namespace WinClient.Presentation.Activation;

public class IncidentReportingActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly Settings settings;
    private readonly IProcessRunner processRunner;
    private readonly ICrashReportingService crashReportingService;

    public IncidentReportingActivationHandler(
        Settings settings,
        IProcessRunner processRunner,
        ICrashReportingService crashReportingService,
        ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.settings = settings;
        this.processRunner = processRunner;
        this.crashReportingService = crashReportingService;
    }

    protected override bool CanHandleInternal(LaunchActivatedEventArgs args)
    {
        // Without elevation this handler is skipped and the crash reporting state is left as it
        // was.
        return processRunner.HasElevatedPrivileges();
    }

    protected override Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {
        // To fix IncidentReporting menu entry toggle controls
        if (settings.EnableCrashDumpsCollecting)
        {
            crashReportingService.EnableCrashDumps();
        }
        else
        {
            crashReportingService.DisableCrashDumps();
        }

        // Always true; the outcome of the enable or disable call is not inspected.
        return Task.FromResult(true);
    }
}
