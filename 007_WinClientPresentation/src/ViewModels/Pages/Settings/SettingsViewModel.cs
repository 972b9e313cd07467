/*
 * Runs the settings window's navigation menu. It builds the menu items, each tied to a generated
 * relay command that navigates to one settings view model. It then keeps the selection, the
 * enabled state and a busy indicator in step with navigation and registration events. The
 * constructor fills the menu before it subscribes to the navigation service and the event
 * subscriber, so every later Navigated event can be matched to an item. While registration is
 * connecting, a busy indicator shows and RequestCloseAsync refuses to close the window.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.WinUI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Presentation.Utilities;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Views.Pages.Settings;

namespace WinClient.Presentation.ViewModels.Pages.Settings;

[SuppressMessage("CommunityToolkit.Mvvm.SourceGenerator.RelayCommandGenerator", "MVVMTK0034:Direct field reference to [ObservableProperty] backing field")]
public partial class SettingsViewModel : BaseRecipientViewModel
{
    /// <summary>
    /// Taken from the thread that constructs the view model. OnRegistrationChanged posts through it
    /// so that IsRegistering and its busy-indicator side effects change on that thread, not on the
    /// thread that raised the event.
    /// </summary>
    private readonly DispatcherQueue dispatcherQueue = DispatcherQueue.GetForCurrentThread();

    private readonly PulseEventSubscriber eventSubscriber;
    private readonly IHostEnvironment environment;

    public ObservableCollection<NavigationItemModel> NavigationMenuItems { get; } = [];

    [ObservableProperty]
    private NavigationItemModel selectedNavigationMenuItem = null!;

    [ObservableProperty]
    private bool isRegistering;

    public SettingsViewModel(ISettingsNavigationService navigationService, ISettingsInteractionService interactionService, ISettingsToastService toastService, ISettingsLoadingService loadingService, PulseEventSubscriber eventSubscriber, IHostEnvironment environment, ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.eventSubscriber = eventSubscriber;
        this.environment = environment;

        NavigationService = navigationService;
        InteractionService = interactionService;
        ToastService = toastService;
        LoadingService = loadingService;

        // Must run before RegisterEvents, because OnNavigated looks up items in this collection.
        NavigationMenuItems.AddRange(ComposeNavigationMenuItems());

        RegisterEvents();
    }

    public ISettingsNavigationService NavigationService { get; }
    public ISettingsInteractionService InteractionService { get; }
    public ISettingsToastService ToastService { get; }
    public ISettingsLoadingService LoadingService { get; }

    #region Commands

    /// <summary>
    /// ComposeNavigationMenuItems binds these generated commands to the menu items. Each one
    /// returns the Boolean result of the navigation attempt.
    /// </summary>
    [RelayCommand, InterceptCommand]
    private Task<bool> OnMenuAdvancedSettingsAsync() =>
        NavigationService.NavigateToAsync<AdvancedSettingsViewModel>();

    [RelayCommand, InterceptCommand]
    private Task<bool> OnMenuMultimediaSettingsAsync() =>
        NavigationService.NavigateToAsync<MultimediaSettingsViewModel>();

    [RelayCommand, InterceptCommand]
    private Task<bool> OnMenuJoiningSettingsAsync() =>
        NavigationService.NavigateToAsync<JoiningSettingsViewModel>();

    [RelayCommand, InterceptCommand]
    private Task<bool> OnMenuRegistrationSettingsAsync() =>
        NavigationService.NavigateToAsync<RegistrationSettingsViewModel>();

    [RelayCommand, InterceptCommand]
    private Task<bool> OnMenuDevToolsSettingsAsync() =>
        NavigationService.NavigateToAsync<DevToolsSettingsViewModel>();

    [RelayCommand, InterceptCommand]
    private Task<bool> OnMenuAboutSettingsAsync() =>
        NavigationService.NavigateToAsync<AboutSettingsViewModel>();

    [RelayCommand, InterceptCommand]
    private Task<bool> OnMenuPrivacyAndAnalyticsSettingsAsync() =>
        NavigationService.NavigateToAsync<PrivacyAndAnalyticsSettingsViewModel>();

    [RelayCommand, InterceptCommand]
    private Task<bool> OnMenuLanguageSettingsAsync() =>
        NavigationService.NavigateToAsync<LanguageSettingsViewModel>();

    [RelayCommand]
    private async Task OnMenuItemAsync(NavigationViewItemInvokedEventArgs? navViewItemArgs)
    {
        // Null arguments and invoked items of any other type are ignored. After the item's command
        // finishes, PropertyChanged is raised even if the selection did not change, so bound views
        // re-read the current selected item.
        if (navViewItemArgs?.InvokedItem is NavigationItemModel pageItem)
        {
            await pageItem.Command.ExecuteAsync(null);
            OnPropertyChanged(nameof(SelectedNavigationMenuItem));
        }
    }

    #endregion
    #region Public methods

    /// <summary>
    /// Returns false at once while registration is connecting. Otherwise the result of
    /// NavigationService.ResetAsync decides whether closing continues, with the busy indicator
    /// shown only around that reset.
    /// </summary>
    public async Task<bool> RequestCloseAsync()
    {
        async Task<bool> TryCloseAsync()
        {
            await LoadingService.StartBusyIndicatorAsync(null, true);
            bool continueClosing = await NavigationService.ResetAsync();
            await LoadingService.StopBusyIndicatorAsync();
            return continueClosing;
        }
        if (IsRegistering)
        {
            // Dont allow to close settings window when registering
            return false;
        }
        return await TryCloseAsync();
    }

    #endregion
    #region Events

    private void OnNavigated(Type pageType)
    {
        // Returns null when no item has this page type. If two items share a page type,
        // SingleOrDefault throws.
        SelectedNavigationMenuItem = NavigationMenuItems.SingleOrDefault(m => m.PageType == pageType)!;        
    }

    private void OnPresented(Type pageType)
    {
        // Enables every menu item whenever any page is presented, whatever its type.
        NavigationMenuItems.ForEach(m => m.IsEnabled = true);
    }

    private void OnRegistrationChanged(RegistrationChangedEventArgs args)
    {
        // The task from EnqueueAsync is not awaited, so this handler returns before the update
        // runs.
        dispatcherQueue.EnqueueAsync(() =>
        {
            // Only Connecting counts as registering, so any other state clears the flag. The
            // setter then triggers OnIsRegisteringChanged on the dispatcher thread.
            IsRegistering = args.State is ConnectionState.Connecting;
        }, DispatcherQueuePriority.Normal);
    }

    #endregion
    #region Private methods

    private IList<NavigationItemModel> ComposeNavigationMenuItems()
    {
        NavigationItemModel advancedSettings = new()
        {
            Title = ResourceExtensions.GetLocalized("Navigation_Advanced"),
            PageType = typeof(AdvancedSettingsPage),
            Command = MenuAdvancedSettingsCommand
        };
        NavigationItemModel multimediaSettings = new()
        {
            Title = ResourceExtensions.GetLocalized("Navigation_Multimedia"),
            PageType = typeof(MultimediaSettingsPage),
            Command = MenuMultimediaSettingsCommand,
            Exclusive = false // Allow close settings window before activation and subscription complete
        };
        NavigationItemModel joiningSettings = new()
        {
            Title = ResourceExtensions.GetLocalized("Navigation_Joining"),
            PageType = typeof(JoiningSettingsPage),
            Command = MenuJoiningSettingsCommand
        };
        NavigationItemModel registrationSettings = new()
        {
            Title = ResourceExtensions.GetLocalized("Navigation_Registration"),
            PageType = typeof(RegistrationSettingsPage),
            Command = MenuRegistrationSettingsCommand
        };
        NavigationItemModel languageSettings = new()
        {
            Title = ResourceExtensions.GetLocalized("Navigation_Language"),
            PageType = typeof(LanguageSettingsPage),
            Command = MenuLanguageSettingsCommand
        };
        NavigationItemModel devToolsSettings = new()
        {
            Title = ResourceExtensions.GetLocalized("Navigation_DevTools"),
            PageType = typeof(DevToolsSettingsPage),
            Command = MenuDevToolsSettingsCommand
        };
        NavigationItemModel aboutSettings = new()
        {
            Title = ResourceExtensions.GetLocalized("Navigation_About"),
            PageType = typeof(AboutSettingsPage),
            Command = MenuAboutSettingsCommand
        };
        NavigationItemModel privacyAndAnalyticsSettings = new()
        {
            Title = ResourceExtensions.GetLocalized("Navigation_PrivacyAnalytics"),
            PageType = typeof(PrivacyAndAnalyticsSettingsPage),
            Command = MenuPrivacyAndAnalyticsSettingsCommand
        };
        // The list order is the menu order. For example, multimedia comes first and advanced comes
        // after language, whatever order the items are created in. The dev tools item is always
        // built but is only appended, as the last entry, by the check below.
        List<NavigationItemModel> list =
        [
            multimediaSettings,
            joiningSettings,
            registrationSettings,
            languageSettings,
            advancedSettings,
            aboutSettings,
            privacyAndAnalyticsSettings
        ];
        if (environment.IsDebug())
        {
            // Show dev tools only on debug
            list.Add(devToolsSettings);
        }
        return list;
    }

    /// <summary>
    /// Called once, from the constructor.
    /// </summary>
    private void RegisterEvents()
    {
        NavigationService.Navigated += OnNavigated;
        NavigationService.Presented += OnPresented;

        eventSubscriber.RegistrationChanged += OnRegistrationChanged;
    }

    #endregion
    #region Observable properties

    [InterceptProperty]
    partial void OnIsRegisteringChanged(bool value)
    {
        // The returned tasks are discarded. The setter does not wait for the indicator to start or
        // stop, and it does not see any failure from it.
        if (IsRegistering)
        {
            _ = LoadingService.StartBusyIndicatorAsync(null, false);
        }
        else
        {
            _ = LoadingService.StopBusyIndicatorAsync();
        }
    }

    partial void OnSelectedNavigationMenuItemChanged(NavigationItemModel value)
    {
        // Passes the whole menu to the newly selected item. The null-conditional call skips
        // activation when OnNavigated found no matching item.
        SelectedNavigationMenuItem?.Activate(NavigationMenuItems);
    }

    #endregion
}
