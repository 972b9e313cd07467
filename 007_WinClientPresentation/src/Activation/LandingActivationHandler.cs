/*
 * Sends users whose identity is not SSO-qualified to the HelloViewModel page at launch. Its
 * condition is the negation of the one IdentityActivationHandler checks, so for one validator
 * answer only one of the two passes its check.
 */
using Microsoft.UI.Xaml;
using CommunityToolkit.WinUI;
using Microsoft.UI.Dispatching;
using Quabelix.Logging;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Contracts.Identity;
using WinClient.Presentation.ViewModels.Pages.Main;

namespace WinClient.Presentation.Activation;

public class LandingActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly IMainNavigationService navigationService;
    private readonly IAppResolver appResolver;
    private readonly IIdentityValidator identityValidator;

    public LandingActivationHandler(
        IMainNavigationService navigationService,
        IAppResolver appResolver,
        IIdentityValidator identityValidator,
        ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.navigationService = navigationService;
        this.appResolver = appResolver;
        this.identityValidator = identityValidator;
    }

    protected override bool CanHandleInternal(LaunchActivatedEventArgs args)
    {
        return !identityValidator.IsSSOQualified();
    }

    protected override Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {
        // Navigation is queued at low priority on the main window's dispatcher. ContinueWith
        // yields true once that task ends, whether it completed or faulted.
        return appResolver.MainWindow.DispatcherQueue
            .EnqueueAsync(() => navigationService.NavigateToAsync<HelloViewModel>(), DispatcherQueuePriority.Low)
            .ContinueWith(_ => true);
    }
}
