/*
 * Drives a three-step registration indicator beside the registration sub-pages. Whenever the
 * registration navigation service reports a page type, OnNavigated updates the step flags. The
 * step commands navigate to the matching page, choosing the failure or success page from those
 * flags. Loading the view opens the endpoint page first.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Quabelix.Logging;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Models;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Views.Pages.Registration;

namespace WinClient.Presentation.ViewModels.Pages.Registration;

public partial class RegistrationViewModel : BasePageViewModel
{
    public RegistrationViewModel(IRegistrationNavigationService navigationService, IMainInteractionService interactionService, ILoggerFactory loggerFactory) :
        base(navigationService, interactionService, loggerFactory)
    {
        RegistrationNavigationService = navigationService;
        // The step flags change only through this handler, so they follow the page types the
        // service reports.
        RegistrationNavigationService.Navigated += OnNavigated;
    }

    public StepModel EndpointStep { get; } = new()
    {
        Number = 1
    };

    public StepModel CredentialsStep { get; } = new()
    {
        Number = 2
    };

    public StepModel SuccessStep { get; } = new()
    {
        Number = 3
    };

    public IRegistrationNavigationService RegistrationNavigationService { get; }

    [RelayCommand(CanExecute = nameof(CanRegistrationNextStep))]
    [InterceptCommand]
    private Task OnRegistrationEndpointAsync() => NavigateToAsync<RegistrationEndpointViewModel>();

    [RelayCommand(CanExecute = nameof(CanRegistrationNextStep))]
    [InterceptCommand]
    private Task OnRegistrationCredentialsAsync() => NavigateToAsync<RegistrationCredentialsViewModel>();

    [RelayCommand(CanExecute = nameof(CanRegistrationNextStep))]
    [InterceptCommand]
    private Task OnRegistrationSuccessAsync() => SuccessStep.Failed ? NavigateToAsync<RegistrationFailureViewModel>() : NavigateToAsync<RegistrationSuccessViewModel>();

    public override Task OnViewLoadedAsync() => NavigateToAsync<RegistrationEndpointViewModel>();

    /// <summary>
    /// Enabled and Completed are only ever set to true here, and Failed is the only flag reset,
    /// when the success page follows a failure. Other page types leave every step unchanged.
    /// </summary>
    private void OnNavigated(Type pageType)
    {
        if (pageType == typeof(RegistrationEndpointPage))
        {
            EndpointStep.Enabled = true;
        }
        else if (pageType == typeof(RegistrationCredentialsPage))
        {
            CredentialsStep.Enabled = true;
            EndpointStep.Completed = true;
        }
        else if (pageType == typeof(RegistrationFailurePage))
        {
            CredentialsStep.Completed = true;
            SuccessStep.Enabled = true;
            SuccessStep.Failed = true;
        }
        else if (pageType == typeof(RegistrationSuccessPage))
        {
            CredentialsStep.Completed = true;
            SuccessStep.Enabled = true;
            SuccessStep.Failed = false;
            SuccessStep.Completed = true;
        }
    }

    /// <summary>
    /// Once reaching the success page marks SuccessStep completed, this returns false for all three
    /// step commands.
    /// </summary>
    private bool CanRegistrationNextStep() => !SuccessStep.Completed;
}
