/*
 * Navigates to the hello page with the launch arguments when the main navigation holds nothing
 * yet. Both the emptiness check and the navigation run on the main window's dispatcher queue at
 * low priority.
 */
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.ViewModels.Pages.Main;
using CommunityToolkit.WinUI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Quabelix.Logging;

namespace WinClient.Presentation.Activation;

public class DefaultActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly IMainNavigationService navigationService;
    private readonly IAppResolver appResolver;

    public DefaultActivationHandler(IMainNavigationService navigationService,
        IAppResolver appResolver, ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.navigationService = navigationService;
        this.appResolver = appResolver;
    }

    protected override bool CanHandleInternal(LaunchActivatedEventArgs args)
    {
        // Blocks the calling thread until the queued IsEmpty check has run on the dispatcher, then
        // returns its result.
        return appResolver.MainWindow.DispatcherQueue.EnqueueAsync(() =>
        {
            return navigationService.IsEmpty();
        }, priority: DispatcherQueuePriority.Low).GetAwaiter().GetResult();
    }

    protected override Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {
        // ContinueWith turns completion of the queued navigation into true, without looking at how
        // the navigation ended.
        return appResolver.MainWindow.DispatcherQueue.EnqueueAsync(() =>
        {
            return navigationService.NavigateToAsync<HelloViewModel>(args.Arguments);
        }, priority: DispatcherQueuePriority.Low).ContinueWith(_ => true);
    }
}
