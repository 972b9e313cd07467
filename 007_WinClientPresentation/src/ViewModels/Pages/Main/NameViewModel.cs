/*
 * Lets the user enter a display name, saves it to the settings and announces the change. The Name
 * field starts from the stored settings value, and each change to it makes the next command
 * re-check CanNext, so the command stays disabled while the text is empty or only whitespace. The
 * next command saves first and navigates only after the save completes, while cancel navigates
 * away without saving.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Quabelix.Logging;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Pages.Main;

using Settings = global::WinClient.Core.Configuration.Settings;

public partial class NameViewModel : SettingsBasePageViewModel
{
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(NextCommand))]
    private string name;

    public NameViewModel(
        IMainNavigationService navigationService,
        IMainInteractionService interactionService,
        ILoggerFactory loggerFactory,
        ISettingsRepository settingsRepo,
        Settings settings) : base(settingsRepo, navigationService, interactionService, loggerFactory)
    {
        Name = settings.DisplayName;
    }

    [RelayCommand(CanExecute = nameof(CanNext))]
    [InterceptCommand]
    private async Task NextAsync()
    {
        await SaveNameAsync().ConfigureAwait(false);
        await NavigateToAsync<Registration.SuccessNotSSOViewModel>();
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task CancelAsync()
        => await NavigateToAsync<HelloViewModel>();

    /// <summary>
    /// Whitespace-only text counts as empty, so "   " disables the next command.
    /// </summary>
    private bool CanNext()
        => !Name.IsNullOrEmptyOrWhiteSpace();

    private async Task SaveNameAsync()
    {
        // The stored value is trimmed, so " abc " is saved as "abc".
        await UpdateSettingsAsync(new UpdateSettingsDto
        {
            DisplayName = Name.Trim()
        }).ConfigureAwait(false);

        await SendMessageAsync<DisplayNameChangedMessage>(new DisplayNameChangedMessage(Name));
    }
}
