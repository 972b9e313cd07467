/*
 * A settings page view model that signs the client in through SSO against a typed video address
 * and signs it out again. RegisterAsync hands the address to identityService; while that call
 * runs, the PulseEventSubscriber events handled here move the user between the settings window and
 * the main window's SSO page. The provider-list handler passes a TaskCompletionSource to the SSO
 * page and waits for that page to complete it with the chosen provider. The abort and failure
 * handlers undo that navigation. IsSignedIn follows AuthenticationChangedMessage, and
 * allowUnregisteredMode decides which sign-out flow UnregisterCommand runs.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Quabelix.Logging;
using Quabelix.PulseSharp.Internal.Extensions;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Internal;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Validation;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;
using WinClient.Presentation.Views.Pages.Main;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Windows;
using SSOSettingsPage = WinClient.Presentation.Views.Pages.Main.SSOSettingsPage;

namespace WinClient.Presentation.ViewModels.Pages.Settings;

public partial class RegistrationSettingsViewModel : PulseDataPageViewModel, IRecipient<AuthenticationChangedMessage>
{
    private readonly IMainNavigationService mainNavigationService;
    private readonly IMainLoadingService mainLoadingService;
    private readonly ISettingsLoadingService loadingService;
    private readonly IIdentityService identityService;
    private readonly ISettingsToastService toastService;
    private readonly IActivationService activationService;
    private readonly IServiceProvider serviceProvider;
    /// <summary>
    /// Read once from Settings in the constructor, so a later change to the setting does not affect
    /// this instance.
    /// </summary>
    private readonly bool allowUnregisteredMode;

    /// <summary>
    /// Every change to the address text re-evaluates RegisterCommand's CanExecute through
    /// CanRegister.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(RegisterCommand))]
    private string videoAddress;

    /// <summary>
    /// Starts from identityService.IsRegistered and afterwards follows only
    /// AuthenticationChangedMessage.
    /// </summary>
    [ObservableProperty] private bool isSignedIn;
    
    [ObservableProperty] private string connectedServer;

    public RegistrationSettingsViewModel(
        ISettingsNavigationService navigationService,
        IMainNavigationService mainNavigationService,
        ISettingsInteractionService interactionService,
        PulseEventSubscriber eventSubscriber,
        ILoggerFactory loggerFactory,
        IMainLoadingService mainLoadingService,
        ISettingsLoadingService loadingService,
        ISettingsRepository settingsRepo,
        IIdentityService identityService,
        ISettingsToastService toastService,
        IActivationService activationService,
        IServiceProvider serviceProvider,
        WinClient.Core.Configuration.Settings settings)
        : base(settingsRepo, navigationService, interactionService, eventSubscriber, loggerFactory)
    {
        this.mainNavigationService = mainNavigationService;
        this.mainLoadingService = mainLoadingService;
        this.loadingService = loadingService;
        this.identityService = identityService;
        this.toastService = toastService;
        this.activationService = activationService;
        this.serviceProvider = serviceProvider;
        allowUnregisteredMode = settings.AllowUnregisteredMode;
        // Rebuilds the editable address text from the stored alias and host, using VideoAddress's
        // string conversion.
        videoAddress = (string)WinClient.Domain.ValueObjects.VideoAddress.For(settings.Alias, settings.Host);
        isSignedIn = identityService.IsRegistered;
        connectedServer = settings.ServerName;
    }

    /// <summary>
    /// Accepts every single-provider selection as-is and does not show the SSO page.
    /// </summary>
    private Task<bool> OnSsoRegistrationProviderSelectedAsync(SsoProviderSelectedEventArgs args) => 
        Task.FromResult(true);

    /// <summary>
    /// Handles the case where several providers are offered. The method suspends on promise.Task
    /// until the SSO page, which receives the promise, completes it. It then returns the chosen
    /// provider name, or null.
    /// </summary>
    private async Task<string?> OnSsoRegistrationProvidersSelectedAsync(SsoProvidersSelectedEventArgs args)
    {
        var promise = new TaskCompletionSource<string>();

        await DispatchAsync(async () =>
        {
            // The order matters. The user is first marked as not onboarded, then the main window
            // is brought forward, and only then is the SSO page opened with the promise and the
            // offered names.
            await SendMessageAsync(new UserOnboardedMessage(false));
            await activationService.ActivateAsync<MainWindow>(null);
            await mainNavigationService.NavigateToAsync<SSOSettingsViewModel>((promise, args.Names));
        }).ConfigureAwait(false);

        var provider = await promise.Task;
        // A chosen provider means sign-in continues, so the main window shows a busy indicator.
        // RegisterAsync stops it after a successful sign-in.
        if (provider is not null)
        {
            await mainLoadingService.StartBusyIndicatorAsync();
        }

        return provider;
    }

    /// <summary>
    /// This is async void because it is an event handler. It pops the SSO page only if it is on the
    /// main navigation stack, returns focus to the settings window, and marks the user as onboarded
    /// again.
    /// </summary>
    private async void OnRegistrationAborted(RegistrationAbortedEventArgs args)
    {
        await DispatchAsync(() => IsSSOSettingsOpen() ? mainNavigationService.GoBackAsync() : Task.CompletedTask);
        await DispatchAsync(() => activationService.ActivateAsync<SettingsWindow>(null));
        await SendMessageAsync(new UserOnboardedMessage(true));
    }
    
    /// <summary>
    /// Recovers in the same way as an abort, so the user is left on the settings window.
    /// </summary>
    private async void OnRegistrationFailed(RegistrationFailedEventArgs args)
    {
        await DispatchAsync(() => IsSSOSettingsOpen() ? mainNavigationService.GoBackAsync() : Task.CompletedTask);
        await DispatchAsync(() => activationService.ActivateAsync<SettingsWindow>(null));
        await SendMessageAsync(new UserOnboardedMessage(true));
    }

    [InterceptMessage]
    public void Receive(AuthenticationChangedMessage message) => IsSignedIn = message.Authenticated;

    /// <summary>
    /// Attaches four handlers to the shared subscriber. UnregisterEvents must remove exactly the
    /// same handlers, so keep both methods in step.
    /// </summary>
    protected override void RegisterEvents()
    {
        EventSubscriber.SsoRegistrationProviderSelected += OnSsoRegistrationProviderSelectedAsync;
        EventSubscriber.SsoRegistrationProvidersSelected += OnSsoRegistrationProvidersSelectedAsync;
        EventSubscriber.RegistrationAborted += OnRegistrationAborted;
        EventSubscriber.RegistrationFailed += OnRegistrationFailed;
    }

    protected override void UnregisterEvents()
    {
        EventSubscriber.SsoRegistrationProviderSelected -= OnSsoRegistrationProviderSelectedAsync;
        EventSubscriber.SsoRegistrationProvidersSelected -= OnSsoRegistrationProvidersSelectedAsync;
        EventSubscriber.RegistrationAborted -= OnRegistrationAborted;
        EventSubscriber.RegistrationFailed -= OnRegistrationFailed;
    }

    [RelayCommand(CanExecute = nameof(CanRegister))]
    [InterceptCommand]
    private async Task RegisterAsync()
    {
        // Trims the text and converts it to a VideoAddress to split it into alias and server.
        // CanRegister has already required a fully qualified alias.
        var videoAddress = (VideoAddress)VideoAddress.Trim();
        var endpoint = new EndpointDto(videoAddress.Alias, videoAddress.Server);
        // If sign-in returns false, nothing changes here: no message is sent and no toast is
        // shown.
        if (await identityService.SignInSSOAsync(endpoint).ConfigureAwait(false))
        {
            // These UI-thread calls are started without being awaited. When the SSO page is open,
            // its busy indicator is stopped, onboarding is marked done, and the page is popped.
            // The settings window is then activated in either case.
            await DispatchAsync(() =>
            {
                if (IsSSOSettingsOpen())
                {
                    mainLoadingService.StopBusyIndicatorAsync();
                    SendMessageAsync(new UserOnboardedMessage(true));
                    mainNavigationService.GoBackAsync();
                }
                activationService.ActivateAsync<SettingsWindow>(null);
            });
            // Resolves Settings in a new service scope and broadcasts its DisplayName before
            // announcing the sign-in.
            await RefreshNameAsync();
            await SendMessageAsync(new AuthenticationChangedMessage(true));
            await toastService.DisplaySuccessMessageAsync("Registration_SignInSuccess".GetLocalized());
        }
    }

    /// <summary>
    /// Uses a simple sign-out when unregistered mode is allowed. Otherwise it runs the confirmed
    /// full unregister flow.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private Task UnregisterAsync() => allowUnregisteredMode ? SoftUnregisterAsync() : HardUnregisterAsync();

    /// <summary>
    /// Runs on each VideoAddress change, so the Register button stays disabled until the text
    /// validates as a fully qualified alias.
    /// </summary>
    private bool CanRegister() => new AliasValidator().ValidateFullyQualifiedAlias(VideoAddress);

    private bool IsSSOSettingsOpen() => mainNavigationService.HasPage<SSOSettingsPage>();

    private Task RefreshNameAsync() =>
        serviceProvider.RunInScopeAsync<WinClient.Core.Configuration.Settings>(settings => SendMessageAsync(new DisplayNameChangedMessage(settings.DisplayName)));

    /// <summary>
    /// Signs out but keeps the settings window open. The outcome is reported only through a toast
    /// and, on success, an AuthenticationChangedMessage.
    /// </summary>
    private async Task SoftUnregisterAsync()
    {
        if (await identityService.SignOutAsync(false).ConfigureAwait(false))
        {
            await SendMessageAsync(new AuthenticationChangedMessage(false));
            await toastService.DisplayErrorMessageAsync("Registration_SignOutSuccess".GetLocalized());
        }
        else
        {
            await toastService.DisplayErrorMessageAsync("Registration_SignOutFailed".GetLocalized());
        }
    }

    /// <summary>
    /// Shows the settings busy indicator, then asks for a Yes/No confirmation. On Yes with a
    /// successful sign-out, it hides the settings window, broadcasts signed-out and not-onboarded,
    /// and sends the main window to the Hello page.
    /// </summary>
    private async Task HardUnregisterAsync()
    {
        await loadingService.StartBusyIndicatorAsync();
        var title = "Registration_UnregisterConfirmationModalTitle".GetLocalized();
        var message = "Registration_UnregisterConfirmationModalDescription".GetLocalized();

        if (await InteractionService.DisplayConfirmDialogAsync(title, message, DialogButton.YesNo))
        {
            if (await identityService.SignOutAsync(false))
            {
                activationService.Deactivate<SettingsWindow>(false);
                await SendMessageAsync(new AuthenticationChangedMessage(false));
                await SendMessageAsync(new UserOnboardedMessage(false));
                await mainNavigationService.NavigateToAsync<HelloViewModel>();
            }
            else
            {
                await toastService.DisplayErrorMessageAsync("Registration_SignOutFailed".GetLocalized());
            }
        }
        else
        {
            // When the user declines, the settings window is brought back to the front.
            await activationService.ActivateAsync<SettingsWindow>(null);
            await loadingService.StopBusyIndicatorAsync();
        }
        // Reached on every branch that completes normally, so the indicator started at the top is
        // always stopped.
        await loadingService.StopBusyIndicatorAsync();
    }
}
