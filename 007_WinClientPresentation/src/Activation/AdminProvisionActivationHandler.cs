/*
 * Handles a launch that came through the provisioning protocol, unless its query starts with
 * ?data=, and applies the admin provisioning link only on a first install started by a trusted
 * parent process. The link is read from the current app instance's activation data, not from the
 * launch arguments, and is handed to the shell view model's provisioning command. Every other path
 * only logs why provisioning was refused. HandleInternalAsync returns false in all cases.
 */
using WinClient.Core.Contracts.Services;
using WinClient.Core.Extensions;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.ViewModels.Pages.Main;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.Windows.AppLifecycle;
using Quabelix.Logging;
using Quabelix.PulseSharp.Internal.Extensions;
using Windows.ApplicationModel.Activation;
using WinClient.Domain.Constants;

namespace WinClient.Presentation.Activation;

public class AdminProvisionActivationHandler : ActivationHandler<Microsoft.UI.Xaml.LaunchActivatedEventArgs>
{
    private readonly IServiceProvider serviceProvider;
    private readonly IVersionSelectorService versionSelectorService;
    private readonly IProcessRunner processRunner;

    public AdminProvisionActivationHandler(IServiceProvider serviceProvider,
        IVersionSelectorService versionSelectorService, IProcessRunner processRunner, ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.serviceProvider = serviceProvider;
        this.versionSelectorService = versionSelectorService;
        this.processRunner = processRunner;
    }

    protected override bool CanHandleInternal(Microsoft.UI.Xaml.LaunchActivatedEventArgs args)
    {
        // Ignores args and inspects the current app instance instead; the query filter turns away
        // queries that begin with ?data=.
        return AppInstance.GetCurrent().HasProtocol(Protocols.QuabelixProvision, query => !query.StartsWith("?data="));
    }

    protected override async Task<bool> HandleInternalAsync(Microsoft.UI.Xaml.LaunchActivatedEventArgs args)
    {
        // The cast assumes protocol activation data, which CanHandleInternal checked before this
        // runs.
        var provisioningLink = ((IProtocolActivatedEventArgs)AppInstance.GetCurrent()
            .GetActivatedEventArgs()
            .Data).Uri
            .ToString();

        if (versionSelectorService.FirstInstall)
        {
            // The result is nullable: true allows provisioning, false means the parent is
            // untrusted, and null means the parent could not be inspected, and each case is logged
            // with its own reason.
            var isTrustedOrigin = processRunner.IsTrustedOrigin();
            if (isTrustedOrigin == true)
            {
                var shellViewModel = serviceProvider.GetRequiredService<ShellViewModel>();
                await shellViewModel.LinkAdminProvisioningCommand.ExecuteAsync(provisioningLink).ConfigureAwait(continueOnCapturedContext: false);
            }
            else if (isTrustedOrigin == false)
            {
                // If GetParent returns null, the process name concatenates as empty, so the
                // message shows "()".
                Logger.LogApplicationFailure(
                    "Unable to provision the configuration for the link \"{0}\". {1}",
                    provisioningLink,
                    "The process that launched the application (" + processRunner.GetParent()?.ProcessName + ") is not from a trusted source.");
            }
            else
            {
                Logger.LogApplicationFailure(
                    "Unable to provision the configuration for the link \"{0}\". {1}",
                    provisioningLink,
                    "The process that launched the application could not be inspected.");
            }
        }
        else
        {
            Logger.LogApplicationFailure(
                "Unable to provision the configuration for the link \"{0}\". {1}",
                provisioningLink,
                "Provisioning can't be applied after the user launches the application for the first time.");
        }

        return false;
    }
}
