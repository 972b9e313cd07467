/*
 * Uses the same navigation-bound event registration as ReactiveBasePageViewModel, but builds on
 * DataPageViewModel and so also takes a repository that it passes to the base.
 */
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;

namespace WinClient.Presentation.ViewModels.Pages.Base;

public abstract class ReactiveDataPageViewModel : DataPageViewModel
{
    protected ReactiveDataPageViewModel(
        IRepository repository,
        INavigationService navigationService,
        IInteractionService interactionService,
        PulseEventSubscriber eventSubscriber,
        ILoggerFactory loggerFactory)
        : base(repository, navigationService, interactionService, loggerFactory)
    {
        this.EventSubscriber = eventSubscriber;
    }

    protected PulseEventSubscriber EventSubscriber { get; }

    protected abstract void RegisterEvents();

    protected abstract void UnregisterEvents();

    public override void OnNavigatedTo(object parameter)
    {
        base.OnNavigatedTo(parameter);
        this.RegisterEvents();
    }

    public override void OnNavigatedFrom()
    {
        base.OnNavigatedFrom();
        // Each OnNavigatedTo registers and each OnNavigatedFrom unregisters, so handlers stay
        // registered only while the page is on screen.
        this.UnregisterEvents();
    }
}
