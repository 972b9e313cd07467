/*
 * Takes over a launch only when the app was started by a link whose scheme is "quabelix". It then
 * reads that link from the current app instance, hides the splash screen, and passes the full URI
 * string to the shell view model's conference-linking command. The launch arguments passed in are
 * never read.
 */
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.ViewModels.Pages.Main;
using Windows.ApplicationModel.Activation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.Windows.AppLifecycle;
using Quabelix.Logging;
using WinClient.Presentation.Utilities.Extensions;
using LaunchActivatedEventArgs = Microsoft.UI.Xaml.LaunchActivatedEventArgs;

namespace WinClient.Presentation.Activation;

/// <summary>
/// Runs only for launches through a link with the "quabelix" scheme, and passes that link to the shell
/// view model.
/// </summary>
public class DeepLinkActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly IServiceProvider serviceProvider;
    private readonly IAppResolver appResolver;
    private readonly ISplashService splashService;

    public DeepLinkActivationHandler(IServiceProvider serviceProvider, 
                                     IAppResolver appResolver, 
                                     ISplashService splashService,
                                     ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.serviceProvider = serviceProvider;
        this.appResolver = appResolver;
        this.splashService = splashService;
    }

    public override bool Deferred => true;

    protected override bool CanHandleInternal(LaunchActivatedEventArgs args)
    {
        return AppInstance.GetCurrent().KindOf(ExtendedActivationKind.Protocol) && HasProtocol("quabelix");
    }
    
    protected override async Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {               
        // The direct cast relies on CanHandleInternal having already confirmed protocol data, and
        // would throw on any other kind of activation.
        var activatedArgs = (IProtocolActivatedEventArgs)AppInstance.GetCurrent().GetActivatedEventArgs().Data;
        string deepLink = activatedArgs.Uri.ToString();
    
        var viewModel = serviceProvider.GetRequiredService<ShellViewModel>();
        // The splash is hidden before the command runs. True is returned only after the command
        // finishes, so an exception from the command propagates instead.
        await splashService.HideAsync().ConfigureAwait(false);
        await viewModel.LinkConferenceCommand.ExecuteAsync(deepLink).ConfigureAwait(false);
        return true;
    }
    
    private bool HasProtocol(string protocolName)
    {
        // The "as" cast turns non-protocol activation data into null, so this returns false
        // instead of throwing.
        var protocolActivatedArgs = AppInstance.GetCurrent().GetActivatedEventArgs().Data as IProtocolActivatedEventArgs;
        return protocolActivatedArgs != null && protocolActivatedArgs.Uri.Scheme == protocolName;
    }
}
