/*
 * Backs a sign-in page with an email property generated by the toolkit and two intercepted
 * commands that send messages through the base class. Signing in announces an authentication
 * change; skipping marks the user as onboarded, then navigates to the favorites page.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using Quabelix.Logging;

using WinClient.Core.Messages;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Pages.Main;

/// <summary>
/// Represents the view model associated with a sign-in page.
/// </summary>
public partial class SignInViewModel : BasePageViewModel
{
    /// <summary>
    /// Each change to the generated Email property makes SignInCommand re-query CanSignIn, which
    /// returns false, so the command stays disabled whatever is typed.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SignInCommand))]
    private string email;

    /// <inheritdoc cref="SignInViewModel"/>
    public SignInViewModel(IMainNavigationService navigationService, IInteractionService interactionService, ILoggerFactory loggerFactory)
        : base(navigationService, interactionService, loggerFactory) => email = string.Empty;

    [RelayCommand(CanExecute = nameof(CanSignIn))]
    [InterceptCommand]
    private async Task SignInAsync() => await SendMessageAsync(new AuthenticationChangedMessage(true)).ConfigureAwait(false);

    [RelayCommand]
    [InterceptCommand]
    private async Task SkipAsync()
    {
        await SendMessageAsync(new UserOnboardedMessage(true)).ConfigureAwait(false);
        // Navigation waits until the onboarding message has been sent.
        await NavigateToAsync<FavoritesViewModel>().ConfigureAwait(false);
    }

    private bool CanSignIn()
    {
        return false;
    }
}
