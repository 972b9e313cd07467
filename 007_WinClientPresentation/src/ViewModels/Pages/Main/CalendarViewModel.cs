/*
 * Backs a calendar page with two toolkit-generated commands, both wrapped by InterceptCommand; the
 * skip command sends the user on to the sign-in page through the base class navigation.
 */
using CommunityToolkit.Mvvm.Input;

using Quabelix.Logging;

using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Pages.Main;

/// <summary>
/// Represents the view model associated with a calendar page.
/// </summary>
public partial class CalendarViewModel : BasePageViewModel
{
    /// <inheritdoc cref="CalendarViewModel"/>
    public CalendarViewModel(IMainNavigationService navigationService, ILoggerFactory loggerFactory, IInteractionService interactionService)
       : base(navigationService, interactionService, loggerFactory)
    {
    }

    [RelayCommand(CanExecute = nameof(CanConnect))]
    [InterceptCommand]
    private void Connect()
    {
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task SkipAsync() => await NavigateToAsync<SignInViewModel>().ConfigureAwait(false);

    /// <summary>
    /// Always false, so the generated ConnectCommand stays disabled and the empty Connect body
    /// never runs through it.
    /// </summary>
    private bool CanConnect() => false;
}
