/*
 * Page base that ties event subscriptions to navigation. Arriving at the page activates it and
 * then calls RegisterEvents; leaving deactivates it and then calls UnregisterEvents. Derived pages
 * implement both methods and have EventSubscriber available to them.
 */
using Quabelix.PulseSharp.Api;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.ViewModels.Pages.Base;
using Quabelix.Logging;

namespace WinClient.Presentation.ViewModels.Pages.Base;

public abstract class PulseBasePageViewModel(
    INavigationService navigationService,
    IInteractionService interactionService,
    PulseEventSubscriber eventSubscriber,
    ILoggerFactory loggerFactory)
    : BasePageViewModel(navigationService, interactionService, loggerFactory)
{
    protected PulseEventSubscriber EventSubscriber { get; } = eventSubscriber;

    public override void OnNavigatedTo(object parameter)
    {
        base.OnNavigatedTo(parameter);

        RegisterEvents();
    }

    public override void OnNavigatedFrom()
    {
        base.OnNavigatedFrom();

        UnregisterEvents();
    }

    protected abstract void RegisterEvents();
    protected abstract void UnregisterEvents();
}
