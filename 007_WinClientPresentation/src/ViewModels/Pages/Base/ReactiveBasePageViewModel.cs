/*
 * Base page view model that ties event subscriptions to navigation: subclasses subscribe in
 * RegisterEvents when the page is shown and unsubscribe in UnregisterEvents when it is left, using
 * the shared EventSubscriber.
 */
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;

namespace WinClient.Presentation.ViewModels.Pages.Base;

public abstract class ReactiveBasePageViewModel : BasePageViewModel
{
    protected ReactiveBasePageViewModel(
        INavigationService navigationService,
        IInteractionService interactionService,
        PulseEventSubscriber eventSubscriber,
        ILoggerFactory loggerFactory)
        : base(navigationService, interactionService, loggerFactory)
    {
        this.EventSubscriber = eventSubscriber;
    }

    protected PulseEventSubscriber EventSubscriber { get; }

    protected abstract void RegisterEvents();

    protected abstract void UnregisterEvents();

    public override void OnNavigatedTo(object parameter)
    {
        base.OnNavigatedTo(parameter);
        // Runs after the base handler, so base navigation setup is finished before any events are
        // registered.
        this.RegisterEvents();
    }

    public override void OnNavigatedFrom()
    {
        base.OnNavigatedFrom();
        this.UnregisterEvents();
    }
}
