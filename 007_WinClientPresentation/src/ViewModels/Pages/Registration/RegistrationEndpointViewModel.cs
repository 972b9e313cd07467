using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Quabelix.Logging;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Messages;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Presentation.ViewModels.Pages.Registration;

/// <summary>
/// ViewModel for the _registration endpoint page_, responsible for capturing user inputs for registration endpoints,
/// handling authentication requests, and managing navigation & UI responses for endpoint-based sign-in flow.
/// </summary>
/// <param name="navigationService">The registration-specific navigation service for page transitions.</param>
/// <param name="mainNavigationService">The main navigation service for main page transitions.</param>
/// <param name="interactionService">The service for UI interactions and dialogs.</param>
/// <param name="loggerFactory">The factory for creating logger instances.</param>
/// <param name="identityService">The service for identity operations and endpoint management.</param>
/// <param name="formViewModel">The registration endpoint form view model for validation and field handling.</param>
public partial class RegistrationEndpointViewModel(
    IRegistrationNavigationService navigationService, IMainNavigationService mainNavigationService, IMainInteractionService interactionService,
    ILoggerFactory loggerFactory, IIdentityService identityService, RegistrationEndpointFormViewModel formViewModel)
    : BasePageViewModel(navigationService, interactionService, loggerFactory)
{
    /// <summary>
    /// Used only by Cancel, which leaves the registration flow for a main page.
    /// </summary>
    private readonly IMainNavigationService mainNavigationService = mainNavigationService;
    private readonly IIdentityService identityService = identityService;

    /// <summary>
    /// Generates an observable IsSignedIn property; nothing in this class sets it.
    /// </summary>
    [ObservableProperty]
    private bool isSignedIn;

    /// <summary>
    /// Gets the form view model that contains the registration endpoint form and its validation logic.
    /// </summary>
    public RegistrationEndpointFormViewModel FormViewModel { get; } = formViewModel;

    [RelayCommand]
    [InterceptCommand]
    private async Task NextAsync()
    {
        // Alias and host are taken as entered; checking them is left to the form view model.
        var endpoint = new EndpointDto(FormViewModel.Alias, FormViewModel.Host);
        // The endpoint must be stored before moving on, because the credentials page builds its
        // endpoint from settings, not from this form.
        await identityService.StoreLoginEndpointAsync(endpoint).ConfigureAwait(false);
        await NavigateToAsync<RegistrationCredentialsViewModel>();
    }

    [RelayCommand]
    [InterceptCommand]
    private Task CancelAsync()
    {
        // Cancelling here also marks onboarding as done, so the same choice is made from either
        // step; the message task is not awaited.
        _ = SendMessageAsync(new UserOnboardedMessage(true));
        return mainNavigationService.NavigateToAsync<RecentViewModel>();
    }
}
