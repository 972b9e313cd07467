/*
 * Ends a successful registration: the Done command sends a UserOnboardedMessage and moves to the
 * RecentViewModel page.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Quabelix.Logging;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Messages;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.Main;

namespace WinClient.Presentation.ViewModels.Pages.Registration;

public partial class RegistrationSuccessViewModel : BasePageViewModel
{
    public RegistrationSuccessViewModel(IMainNavigationService navigationService, IMainInteractionService interactionService, ILoggerFactory loggerFactory) :
        base(navigationService, interactionService, loggerFactory)
    {
    }

    [RelayCommand]
    [InterceptCommand]
    private Task DoneAsync()
    {
        // This send is not awaited; only the navigation task is returned, so the command finishes
        // when navigation does.
        SendMessageAsync(new UserOnboardedMessage(true));

        return NavigateToAsync<RecentViewModel>();
    }
}
