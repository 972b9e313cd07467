/*
 * Drives a page where the user enters a video address and signs in through SSO, or confirms a skip
 * to the name page. The address starts from settings, and alias validation gates the Next command.
 * A successful sign-in broadcasts the new authentication state and display name before moving to
 * the success page. Once registered, the page also answers SSO provider events. A single provider
 * only starts the busy indicator, while several providers open a selection page and wait on a
 * shared TaskCompletionSource for the chosen name.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Internal;
using Quabelix.Logging;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Messages;
using WinClient.Core.Validation;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.Registration;

namespace WinClient.Presentation.ViewModels.Pages.Main;

using Settings = global::WinClient.Core.Configuration.Settings;

public partial class HelloViewModel : PulseBasePageViewModel {
    private readonly IServiceProvider serviceProvider;
    private readonly IMainLoadingService loadingService;

    [ObservableProperty]
    private bool allowUnregisteredMode;

    /// <summary>
    /// Each change re-queries CanNext, so Next is enabled only while the text passes fully
    /// qualified alias validation.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor( nameof( NextCommand ) )]
    private string videoAddress;

    public HelloViewModel(
        IMainNavigationService navigationService,
        IMainInteractionService interactionService,
        PulseEventSubscriber eventSubscriber,
        ILoggerFactory loggerFactory,
        IServiceProvider serviceProvider,
        IMainLoadingService loadingService,
        Settings settings )
        : base( navigationService, interactionService, eventSubscriber, loggerFactory ) {
        this.serviceProvider = serviceProvider;
        this.loadingService = loadingService;

        allowUnregisteredMode = settings.AllowUnregisteredMode;
        // The configured alias and host are combined into the value object and cast to its string
        // form, so the field starts with the address already held in settings.
        videoAddress = (string)WinClient.Domain.ValueObjects.VideoAddress.For( settings.Alias, settings.Host );
    }

    protected override void RegisterEvents() {
        EventSubscriber.SsoRegistrationProviderSelected += OnSsoRegistrationProviderSelectedAsync;
        EventSubscriber.SsoRegistrationProvidersSelected += OnSsoRegistrationProvidersSelectedAsync;
    }

    protected override void UnregisterEvents() {
        EventSubscriber.SsoRegistrationProviderSelected -= OnSsoRegistrationProviderSelectedAsync;
        EventSubscriber.SsoRegistrationProvidersSelected -= OnSsoRegistrationProvidersSelectedAsync;
    }

    /// <summary>
    /// Starts the busy indicator and reports true to the raiser; NextAsync stops the indicator once
    /// its sign-in call returns.
    /// </summary>
    private async Task<bool> OnSsoRegistrationProviderSelectedAsync( SsoProviderSelectedEventArgs args ) {
        await loadingService.StartBusyIndicatorAsync();
        return true;
    }

    private async Task<string?> OnSsoRegistrationProvidersSelectedAsync( SsoProvidersSelectedEventArgs args ) {
        // Passed to the selection page together with the provider names, so this handler stays
        // suspended until something completes the promise.
        var promise = new TaskCompletionSource<string?>();
        await NavigateToAsync<SSOMainViewModel>( (promise, args.Names) ).ConfigureAwait( false );
        var provider = await promise.Task;

        // A non-null name is the chosen provider. Null means none was chosen: the user is sent
        // back to this page and null is handed to the event raiser.
        if ( provider is not null ) {
            await loadingService.StartBusyIndicatorAsync();
        }
        else {
            await NavigateToAsync<HelloViewModel>();
        }

        return provider;
    }

    [RelayCommand( CanExecute = nameof( CanNext ) )]
    [InterceptCommand]
    private async Task NextAsync() {
        // The trimmed text is converted back to the value object, whose Alias and Server parts
        // build the endpoint.
        var value = (WinClient.Domain.ValueObjects.VideoAddress)VideoAddress.Trim();
        var endpoint = new EndpointDto( value.Alias, value.Server );

        using IServiceScope scope = serviceProvider.CreateAsyncScope();
        // Resolved from a fresh scope that is disposed when this method ends, after any navigation
        // below.
        var identity = scope.ServiceProvider.GetRequiredService<IIdentityService>();

        // On failure only the busy indicator is stopped and nothing is navigated here, so the page
        // stays open for another attempt.
        var success = await identity.SignInSSOAsync( endpoint ).ConfigureAwait( false );
        if ( success ) {
            // Settings comes from the same scope after sign-in, so the broadcast carries the
            // display name as it stands once sign-in has completed.
            await RefreshNameAsync( scope ).ConfigureAwait( false );

            await loadingService.StopBusyIndicatorAsync();
            await SendMessageAsync( new AuthenticationChangedMessage( true ) );
            await NavigateToAsync<SuccessSSOViewModel>();
        }
        else {
            await loadingService.StopBusyIndicatorAsync();
        }
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task CancelAsync() {
        // Only a true result leaves for the name page; any other answer keeps this page open.
        var result = await InteractionService.DisplayConfirmDialogAsync(
            "Hello_SkipModalTitle".GetLocalized(),
            "Hello_SkipModalDescription".GetLocalized(),
            DialogButton.OK ).ConfigureAwait( false );

        if ( result ) {
            await NavigateToAsync<NameViewModel>();
        }
    }

    private bool CanNext() {
        // A new validator is built each time CanExecute is re-queried, which happens on every
        // VideoAddress change.
        var validator = new AliasValidator();
        return validator.ValidateFullyQualifiedAlias( VideoAddress );
    }

    private async Task RefreshNameAsync( IServiceScope scope ) {
        var settings = scope.ServiceProvider.GetRequiredService<Settings>();
        await SendMessageAsync<DisplayNameChangedMessage>( new( settings.DisplayName ) );
    }
}
