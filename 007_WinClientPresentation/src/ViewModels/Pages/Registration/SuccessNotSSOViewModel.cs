using CommunityToolkit.Mvvm.Input;

using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Messages;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.Main;

namespace WinClient.Presentation.ViewModels.Pages.Registration;

public partial class SuccessNotSSOViewModel : BasePageViewModel
{
    public SuccessNotSSOViewModel(
        IMainNavigationService navigationService,
        IMainInteractionService interactionService,
        Quabelix.Logging.ILoggerFactory loggerFactory) : base(navigationService, interactionService, loggerFactory) { }

    #region Commands
    [RelayCommand]
    [InterceptCommand]
    private Task DoneAsync()
    {
        // Not awaited, so navigation can start before the onboarded message has been handled.
        SendMessageAsync(new UserOnboardedMessage(true));

        // Without single sign-on the welcome page follows: register with user name and password
        // (the registration wizard) or skip to the recent list.
        return NavigateToAsync<WelcomeViewModel>();
    }
    #endregion
}
