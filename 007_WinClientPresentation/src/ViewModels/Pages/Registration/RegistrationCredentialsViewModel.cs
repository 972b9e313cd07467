using WinClient.Domain.Enums;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Internal;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Presentation.ViewModels.Pages.Registration;

using Settings = global::WinClient.Core.Configuration.Settings;

/// <summary>
/// ViewModel for the _registration credentials page_, responsible for capturing user input for registration,
/// handling authentication requests, and managing navigation & UI responses related to credential-based sign-in flow.
/// </summary>
/// <param name="navigationService">The registration-specific navigation service for page transitions.</param>
/// <param name="mainNavigationService">The main navigation service for main page transitions.</param>
/// <param name="interactionService">The service for UI interactions and dialogs.</param>
/// <param name="eventSubscriber">The service for subscribing to Pulse events.</param>
/// <param name="identityService">The service for identity operations and credential management.</param>
/// <param name="formViewModel">The registration credentials form view model for validation and field handling.</param>
/// <param name="loggerFactory">The factory for creating logger instances.</param>
/// <param name="settings">The application settings, used for reading allowed connection type.</param>
public partial class RegistrationCredentialsViewModel(
    IRegistrationNavigationService navigationService, IMainNavigationService mainNavigationService, IMainInteractionService interactionService,
    ILoggerFactory loggerFactory, IIdentityService identityService, PulseEventSubscriber eventSubscriber,
    RegistrationCredentialsFormViewModel formViewModel, Settings settings)
    : PulseBasePageViewModel(navigationService, interactionService, eventSubscriber, loggerFactory)
{
    /// <summary>
    /// Kept alongside the base navigation service because Cancel leaves the registration flow and
    /// goes to a main page.
    /// </summary>
    private readonly IMainNavigationService mainNavigationService = mainNavigationService;
    private readonly IIdentityService identityService = identityService;
    /// <summary>
    /// Supplies both the stored endpoint used at sign-in and whether insecure TLS may be accepted.
    /// </summary>
    private readonly Settings settings = settings;

    /// <summary>
    /// Gets the form view model that contains the registration credentials form and its validation logic.
    /// </summary>
    public RegistrationCredentialsFormViewModel FormViewModel { get; } = formViewModel;

    /// <inheritdoc />
    protected override void RegisterEvents()
    {
        // Handlers are attached in RegisterEvents and removed in UnregisterEvents with the same
        // method groups, so every subscription is undone.
        EventSubscriber.RegistrationFailed += OnRegistrationFailed;
        EventSubscriber.TlsApprovalRequested += OnTlsApprovalRequestedAsync;
    }
    /// <inheritdoc />
    protected override void UnregisterEvents()
    {
        EventSubscriber.RegistrationFailed -= OnRegistrationFailed;
        EventSubscriber.TlsApprovalRequested -= OnTlsApprovalRequestedAsync;
    }

    /// <summary>
    /// Turns a failed registration into the failure page, with a localized message keyed by the
    /// error type, or the server's message when no translation exists.
    /// </summary>
    private void OnRegistrationFailed(RegistrationFailedEventArgs args)
    {
        // The navigation task is discarded because the event handler returns void; any error in it
        // is not observed here.
        _ = NavigateToAsync<RegistrationFailureViewModel>(new PulseErrorDto(args.ErrorType, args.ErrorType.ToString().GetLocalizedOr(args.ErrorMessage)));
    }

    // Surface the destination and reason as a confirm dialog and return the user's choice.
    // When insecure connections are not allowed, present an error dialog instead and refuse.
    private async Task<bool> OnTlsApprovalRequestedAsync(TlsApprovalRequestedEventArgs args)
    {
        // Only this setting decides whether the user may approve a degraded certificate; without
        // it the request is always refused.
        if (settings.AllowInsecureConnections)
        {
            var title = "Join_TlsDegradeWarnModalTitle".GetLocalized();
            var description = "Join_TlsDegradeWarnModalDescription".GetLocalized().FormatWith([args.Host, args.Reason]);
            // The returned choice is passed back to the event source, so a true result lets the
            // insecure connection continue.
            return await InteractionService.DisplayConfirmDialogAsync(title, description, DialogButton.OKCancel).ConfigureAwait(false);
        }

        var errorTitle = "Join_TlsDegradeErrModalTitle".GetLocalized();
        var errorDescription = "Join_TlsDegradeErrModalDescription".GetLocalized().FormatWith([args.Host, args.Reason]);
        await InteractionService.DisplayErrorDialogAsync(errorTitle, errorDescription).ConfigureAwait(false);
        // The error dialog is awaited first so the refusal is only reported after the user has
        // dismissed it.
        return false;
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task NextAsync()
    {
        // Build the endpoint from the configured settings
        var endpoint = new EndpointDto(settings.Alias, settings.Host);

        // Create the user credentials
        using var credential = new CredentialDto(FormViewModel.UserName, FormViewModel.Password.ToSecureString());
        // The endpoint comes from settings rather than the form on this page, as the previous page
        // stored it.
        var login = new LoginDto(endpoint, credential);

        // Store the credentials for future use
        await identityService.StoreLoginCredentialAsync(credential).ConfigureAwait(false);

        // Sign-in to home node
        if (await identityService.SignInAsync(login))
        {
            // Announce the change before leaving so other view models see the signed-in state on
            // arrival.
            await SendMessageAsync(new AuthenticationChangedMessage(true));
            await NavigateToAsync<RegistrationSuccessViewModel>();
        }
    }

    [RelayCommand]
    [InterceptCommand]
    private Task CancelAsync()
    {
        // Cancelling still counts as finishing onboarding; the message is not awaited, so
        // navigation does not wait for its handlers.
        _ = SendMessageAsync(new UserOnboardedMessage(true));
        return mainNavigationService.NavigateToAsync<RecentViewModel>();
    }
}
