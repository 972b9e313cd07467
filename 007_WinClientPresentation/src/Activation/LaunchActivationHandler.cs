/*
 * For launch, protocol and startup-task activations, opens the recent page for a registered
 * identity and then hides the splash screen. The navigation runs on the main window's dispatcher
 * and is awaited, so the splash is hidden only after navigating. Unregistered users get no
 * navigation here, only the splash hiding.
 */
using Microsoft.UI.Xaml;
using CommunityToolkit.WinUI;
using Quabelix.Logging;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Contracts.Identity;
using WinClient.Presentation.ViewModels.Pages.Main;
using Microsoft.Windows.AppLifecycle;
using Microsoft.UI.Dispatching;
using WinClient.Presentation.Utilities.Extensions;

namespace WinClient.Presentation.Activation;

public class LaunchActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly IMainNavigationService navigationService;
    private readonly IIdentityService identityService;
    private readonly ISplashService splashService;
    private readonly IAppResolver appResolver;

    public LaunchActivationHandler(
        IMainNavigationService navigationService,
        IIdentityService identityService,
        ISplashService splashService,
        IAppResolver appResolver,
        ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.navigationService = navigationService;
        this.identityService = identityService;
        this.splashService = splashService;
        this.appResolver = appResolver;
    }

    public override bool Deferred => true;

    protected override bool CanHandleInternal(LaunchActivatedEventArgs args)
    {
        // The activation kind is read from AppInstance.GetCurrent(), not from args; any kind
        // outside these three skips the handler.
        return AppInstance.GetCurrent().KindOf([ExtendedActivationKind.Launch, ExtendedActivationKind.Protocol, ExtendedActivationKind.StartupTask]);
    }

    protected override async Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {
        if (identityService.IsRegistered)
        {
            // The launch arguments string is passed as the navigation parameter.
            await appResolver.MainWindow.DispatcherQueue.EnqueueAsync(
                () => navigationService.NavigateToAsync<RecentViewModel>(args.Arguments),
                DispatcherQueuePriority.Low).ConfigureAwait(false);
        }

        await splashService.HideAsync().ConfigureAwait(false);

        // Returns true in both branches.
        return true;
    }
}
