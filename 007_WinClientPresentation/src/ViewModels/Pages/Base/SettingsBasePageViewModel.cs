/*
 * Base for settings pages. UpdateSettingsAsync applies a settings DTO through the settings
 * repository, saves it and refreshes the settings. A close request with unsaved changes asks
 * whether to save them first. Saving happens only while the page is active, and failures are shown
 * in a diagnostic dialog.
 */
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Pages.Base;
using Quabelix.Logging;

namespace WinClient.Presentation.ViewModels.Pages.Base;

public abstract class SettingsBasePageViewModel(
    ISettingsRepository settingsRepository,
    INavigationService navigationService,
    IInteractionService interactionService,
    ILoggerFactory loggerFactory)
    : BasePageViewModel(navigationService, interactionService, loggerFactory)
{
    public async override Task<bool> RequestCloseViewAsync(bool exit)
    {
        // Unlike DataPageViewModel, this does not consult the base close result. With changes
        // pending, Yes saves and returns false, and any other answer returns true.
        if (settingsRepository.HasChanges())
        {
            var description = "Warning_CloseWindowModalDescription".GetLocalized();
            var confirm = await InteractionService.DisplayDismissibleConfirmDialogAsync("Warning_CloseWindowModalTitle".GetLocalized(), description, DialogButton.YesNoCancel).ConfigureAwait(false);

            if (confirm == true)
            {
                await SaveChangesAsync().ConfigureAwait(false);

                return false;
            }
        }

        return true;
    }

    public async Task UpdateSettingsAsync(UpdateSettingsDto settingsDto)
    {
        // The steps run in this order: update, save, then refresh. Save failures are caught inside
        // SaveChangesAsync, so RefreshSettings still runs after a failed save. On an inactive page
        // the update is applied but not saved before the refresh.
        await settingsRepository.UpdateSettingsAsync(settingsDto).ConfigureAwait(false);
        await SaveChangesAsync().ConfigureAwait(false);

        settingsRepository.RefreshSettings();
    }

    private async Task SaveChangesAsync()
    {
        try
        {
            if (IsActive)
            {
                await settingsRepository.SaveChangesAsync().ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            await InteractionService.DisplayDiagnosticDialogAsync("Error".GetLocalized(), "ErrorDescription".GetLocalized(), ex.Message + Environment.NewLine + ex.StackTrace).ConfigureAwait(false);
        }
    }
}
