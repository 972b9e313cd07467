/*
 * Base for page view models. It holds the navigation and dialog services, turns navigation into
 * ObservableRecipient activation, and offers helpers that run navigation, messages and callbacks
 * on the dispatcher queue captured at construction. Pages override the view and close hooks; by
 * default these do nothing and allow closing.
 */
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Visuals;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.WinUI;
using WinClient.Presentation.ViewModels.Pages.Base;
using Microsoft.UI.Dispatching;
using Quabelix.Logging;

namespace WinClient.Presentation.ViewModels.Pages.Base;

public abstract class BasePageViewModel(
    INavigationService navigationService,
    IInteractionService interactionService,
    ILoggerFactory loggerFactory)
    : BaseRecipientViewModel(loggerFactory),
        IBasePageViewModel
{
    /// <summary>
    /// The queue is taken from the thread that constructs the view model, so instances must be
    /// created on a thread that has one, normally the UI thread.
    /// </summary>
    private readonly DispatcherQueue dispatcherQueue = DispatcherQueue.GetForCurrentThread();

    protected INavigationService NavigationService { get; } = navigationService;
    protected IInteractionService InteractionService { get; } = interactionService;

    public virtual Task OnViewLoadedAsync()
        => Task.CompletedTask;

    public virtual Task OnViewUnloadedAsync()
        => Task.CompletedTask;

    /// <summary>
    /// Setting IsActive to false makes ObservableRecipient unregister its messenger handlers;
    /// OnNavigatedTo sets it back to true and registers them again.
    /// </summary>
    public virtual void OnNavigatedFrom()
        => this.IsActive = false;

    public virtual void OnNavigatedTo(object parameter)
        => this.IsActive = true;

    public virtual Task<bool> RequestCloseViewAsync(bool exit)
        => Task.FromResult(true);

    protected Task NavigateToAsync<T>(object parameter = null) where T : IBasePageViewModel
        => dispatcherQueue.EnqueueAsync(() => { return NavigationService.NavigateToAsync<T>(parameter); });

    /// <summary>
    /// The message is sent on the dispatcher thread, so recipients handle it there, and the task
    /// completes once Send returns.
    /// </summary>
    protected Task SendMessageAsync<T>(T message) where T : class
        => dispatcherQueue.EnqueueAsync(() => { return Messenger.Send(message); });

    protected Task DispatchAsync(Action callback)
        => dispatcherQueue.EnqueueAsync(callback);

    protected Task DispatchAsync(Func<Task> callback)
        => dispatcherQueue.EnqueueAsync(callback);
}
