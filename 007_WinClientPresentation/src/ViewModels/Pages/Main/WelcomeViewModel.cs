/*
 * Greets the user by the display name from Settings and offers two ways on: continue to
 * registration, or skip it, mark the user as onboarded and go to the recent page.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Quabelix.Logging;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Messages;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.Registration;
#pragma warning disable CS1998 // async without await

namespace WinClient.Presentation.ViewModels.Pages.Main;

using Settings = global::WinClient.Core.Configuration.Settings;

public partial class WelcomeViewModel : BasePageViewModel
{
    /// <summary>
    /// Backing field for the generated Name property; it is set directly in the constructor, before
    /// any binding can observe it.
    /// </summary>
    [ObservableProperty] private string name;

    public WelcomeViewModel
    (
        IMainNavigationService navigationService,
        IMainInteractionService interactionService,
        ILoggerFactory loggerFactory,
        Settings settings
    ) : base(navigationService, interactionService, loggerFactory)
    {
        name = settings.DisplayName;
    }

    [RelayCommand]
    [InterceptCommand]
    private Task NextAsync()
    {
        return NavigateToAsync<RegistrationViewModel>();
    }

    [RelayCommand]
    [InterceptCommand]
    private Task SkipAsync()
    {
        // The onboarded message goes out before navigation to the recent page starts.
        SendMessageAsync(new UserOnboardedMessage(true));
        return NavigateToAsync<RecentViewModel>();
    }
}
