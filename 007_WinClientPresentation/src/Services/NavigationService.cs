/*
 * Wraps a XAML Frame so pages are reached by view model type. The page service resolves the page
 * type, and each page's view model is created in its own service scope. Before leaving a page,
 * navigation, back and reset ask the current view model whether it may close; if it refuses they
 * abort, otherwise they call its OnNavigatedFrom. Until Init supplies the frame, NavigateToAsync
 * and GoBackAsync return false. After each frame navigation, OnNavigated attaches the new view
 * model by reflection, wires one-shot Loaded/Unloaded handlers that run the view model's async
 * lifecycle, and raises Navigated. Presented follows once the view has loaded.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Quabelix.Logging;
using Quabelix.PulseSharp.Internal.Extensions;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Views.Pages.Base;
using NavigatedEventHandler = WinClient.Core.Contracts.Visuals.NavigatedEventHandler;

namespace WinClient.Presentation.Services;

public class NavigationService :
    INavigationService,
    IMainNavigationService,
    IRegistrationNavigationService,
    ISettingsNavigationService,
    IConferenceSettingsNavigationService
{
    private readonly IPageService pageService;
    private readonly IServiceProvider serviceProvider;
    private readonly IErrorReporter errorReporter;
    private readonly ILogger logger;

    /// <summary>
    /// Parameter of the last successful navigation. It is compared with Equals, so an equal
    /// parameter to the same page type skips navigation.
    /// </summary>
    private object? lastParameterUsed;
    private Frame? frame;

    public NavigationService(
        IPageService pageService,
        IServiceProvider serviceProvider,
        IErrorReporter errorReporter,
        ILoggerFactory loggerFactory)
    {
        this.pageService = pageService;
        this.serviceProvider = serviceProvider;
        this.errorReporter = errorReporter;
        this.logger = loggerFactory.Create(nameof(NavigationService));
    }

    public event NavigatedEventHandler? Navigated;

    public event NavigatedEventHandler? Presented;

    /// <summary>
    /// Tells the compiler frame is non-null whenever CanGoBack is true, which GoBackAsync relies
    /// on.
    /// </summary>
    [MemberNotNullWhen(true, nameof(frame))]
    public bool CanGoBack => frame?.CanGoBack ?? false;

    public void Init(object frame)
    {
        // Detaches from any previous frame first, so calling Init again leaves no old frame
        // raising events into this service.
        UnregisterFrameEvents();

        if (frame is not Frame contentFrame)
        {
            throw new InvalidFrameException(frame?.GetType());
        }

        this.frame = contentFrame;

        RegisterFrameEvents();
    }

    public async Task<bool> NavigateToAsync<T>(object? parameter = default, bool clearNavigation = false)
        where T : IBasePageViewModel
    {
        if (frame is not null)
        {
            // The view model's full type name is the key the page service maps to a page type.
            string pageKey = typeof(T).FullName;
            Type? pageType = pageService.GetPageType(pageKey);

            // Check navigation conditions
            bool isDifferentPageType = frame.Content?.GetType() != pageType;
            bool isDifferentParameter = !Equals(parameter, lastParameterUsed);

            // Example: on page A opened with parameter 5, asking for A's view model with 5 returns
            // false without navigating. With 6, or with clearNavigation true, it navigates again.
            if (isDifferentPageType || isDifferentParameter || clearNavigation)
            {
                // Tag carries the flag to OnNavigated, which empties the back stack once the
                // navigation has happened.
                frame.Tag = clearNavigation;

                // Handle the old view before navigation
                IBasePageViewModel? vmBeforeNavigation = GetPageViewModel();
                // ConfigureAwait(true) resumes on the UI context, where the frame must be used
                // after the await.
                if (vmBeforeNavigation is not null &&
                    await vmBeforeNavigation.RequestCloseViewAsync(false).ConfigureAwait(true) is false)
                {
                    return false;
                }

                bool navigationResult = frame.Navigate(pageType, parameter);

                if (navigationResult)
                {
                    // Recorded only when the frame accepted the navigation. A refused close or a
                    // failed navigation leaves the previous parameter in place and skips
                    // OnNavigatedFrom.
                    lastParameterUsed = parameter;

                    (vmBeforeNavigation as INavigationAware)?.OnNavigatedFrom();
                }

                return navigationResult;
            }
        }

        return false;
    }

    public async Task<bool> GoBackAsync()
    {
        if (!CanGoBack)
        {
            return false;
        }

        // Unlike NavigateToAsync, no same-page check applies here; only the view model's consent
        // matters.
        object? vmBeforeNavigation = GetPageViewModel();
        if (vmBeforeNavigation is IBasePageViewModel viewModel &&
            await viewModel.RequestCloseViewAsync(false).ConfigureAwait(true) is false)
        {
            return false;
        }

        frame.GoBack();

        (vmBeforeNavigation as INavigationAware)?.OnNavigatedFrom();

        return true;
    }

    public async Task<bool> ResetAsync(bool exit = false)
    {
        if (!IsEmpty())
        {
            IBasePageViewModel? vmBeforeReset = GetPageViewModel();

            // A frame with no view model is reset without asking. exit is passed on here, while
            // navigation and back always pass false.
            if (vmBeforeReset is null || await vmBeforeReset.RequestCloseViewAsync(exit))
            {
                (vmBeforeReset as INavigationAware)?.OnNavigatedFrom();

                // Clearing both the back stack and the content makes IsEmpty true afterwards.
                frame.BackStack.Clear();
                frame.Content = null;

                return true;
            }

            return false;
        }

        // An empty frame counts as a successful reset.
        return true;
    }

    public bool IsEmpty() => frame?.Content is null;

    public bool HasPage<T>() where T : IBasePage => frame?.Content is not null && frame?.SourcePageType == typeof(T);

    public bool HasPage(Type pageType) => frame?.Content is not null && frame?.SourcePageType == pageType;

    /// <summary>
    /// Looks at the last back stack entry, the page GoBackAsync would return to.
    /// </summary>
    public bool HadPage<T>() where T : IBasePage => frame?.BackStackDepth > 0 && frame?.BackStack[^1].SourcePageType == typeof(T);

    private void RegisterFrameEvents()
    {
        if (frame is not null)
        {
            frame.Navigated += OnNavigated;
            frame.NavigationFailed += OnNavigationFailed;
        }
    }

    private void UnregisterFrameEvents()
    {
        if (frame is not null)
        {
            frame.Navigated -= OnNavigated;
            frame.NavigationFailed -= OnNavigationFailed;
        }
    }

    private void OnNavigated(object sender, NavigationEventArgs e)
    {
        if (sender is Frame frame)
        {
            // Set by NavigateToAsync; when true the new page becomes the only history entry.
            if ((bool)frame.Tag)
            {
                frame.BackStack.Clear();
            }

            // One scope per navigation. Scoped services resolved for the view model live until the
            // page unloads, when the continuation below disposes the scope.
            AsyncServiceScope navigationScope = serviceProvider.CreateAsyncScope();

            BasePage newPage = (BasePage)frame.Content;

            Type pageViewModelType = GetPageViewModelType(newPage);
            // GetRequiredService throws if the view model type is not registered in the container.
            IBasePageViewModel pageViewModel = (IBasePageViewModel)navigationScope.ServiceProvider.GetRequiredService(pageViewModelType);

            // Writes the view model through the backing field of the page's ViewModel property,
            // found by reflection.
            SetPageViewModel(newPage, pageViewModel);

            // Declared before assignment so each lambda can unsubscribe itself, making each
            // handler run once per page instance.
            RoutedEventHandler? onLoaded = default;
            RoutedEventHandler? onUnloaded = default;

            // Registering async events on Loaded/Unloaded
            onLoaded = (s, args) =>
            {
                if (s is BasePage page)
                {
                    page.Loaded -= onLoaded;

                    // When loading succeeds, the fault continuation is cancelled, but the second
                    // continuation still runs. So Presented is raised on the UI context whether
                    // loading failed or not.
                    page.ViewModel
                    .OnViewLoadedAsync()
                    .ContinueWith(t => HandleExceptionAsync(t.Exception), TaskContinuationOptions.OnlyOnFaulted)
                    .ContinueWith(t => Presented?.Invoke(e.SourcePageType), TaskScheduler.FromCurrentSynchronizationContext());
                }
            };

            onUnloaded = (s, args) =>
            {
                if (s is BasePage page)
                {
                    page.Unloaded -= onUnloaded;

                    // The same chaining means the navigation scope is disposed after unloading,
                    // even if OnViewUnloadedAsync faulted.
                    page.ViewModel
                    .OnViewUnloadedAsync()
                    .ContinueWith(t => HandleExceptionAsync(t.Exception), TaskContinuationOptions.OnlyOnFaulted)
                    .ContinueWith(async t => await navigationScope.DisposeAsync(), TaskScheduler.FromCurrentSynchronizationContext());

                    // Only cleanup if it's not cached
                    if (page.NavigationCacheMode == NavigationCacheMode.Disabled)
                    {
                        // Cached pages keep their visual tree so they can be shown again.
                        page.CleanupVisualTree();
                    }
                }
            };

            newPage.Loaded += onLoaded;
            newPage.Unloaded += onUnloaded;

            // Notify the components
            (pageViewModel as INavigationAware)?.OnNavigatedTo(e.Parameter);

            // Raised right after OnNavigatedTo, before the page has loaded, while Presented waits
            // for OnViewLoadedAsync.
            Navigated?.Invoke(e.SourcePageType);

            logger.LogApplication("Navigated to {0}", e.SourcePageType.Name);
        }
    }

    private void OnNavigationFailed(object sender, NavigationFailedEventArgs e)
    {
        // The report task is discarded, so this handler returns at once and reporting continues on
        // its own.
        _ = HandleExceptionAsync(e.Exception);
    }

    // Helper method to get the current page view model
    private IBasePageViewModel? GetPageViewModel() => (frame?.Content as BasePage)?.ViewModel;

    // SetPageViewModel is intended to be called exclusively by the NavigationService.
    public void SetPageViewModel(BasePage page, IBasePageViewModel viewModel) =>
        page.GetBackingField(nameof(BasePage.ViewModel))?.SetValue(page, viewModel);

    // Helper method to get the ViewModel type from the base class using reflection
    public Type? GetPageViewModelType(BasePage page) =>
        page.GetProperty(
            nameof(BasePage.ViewModel),
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)?.PropertyType;

    // Centralized exception handling method
    private Task HandleExceptionAsync(Exception? ex) => errorReporter.ReportExceptionAsync(ex);
}
