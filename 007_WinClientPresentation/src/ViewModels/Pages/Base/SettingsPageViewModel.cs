/*
 * Base for settings pages that stage edits in an ISettingsRepository: it asks about unsaved
 * changes when the view closes, saves pushed updates straight away, and shows save failures in a
 * diagnostic dialog instead of throwing.
 */
using Quabelix.Logging;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.DTOs;
using WinClient.Domain.Enums;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.Utilities.Extensions;

namespace WinClient.Presentation.ViewModels.Pages.Base;

public abstract class SettingsPageViewModel : BasePageViewModel
{
    private readonly ISettingsRepository settingsRepository;

    protected SettingsPageViewModel(
        ISettingsRepository settingsRepository,
        INavigationService navigationService,
        IInteractionService interactionService,
        ILoggerFactory loggerFactory)
        : base(navigationService, interactionService, loggerFactory)
    {
        this.settingsRepository = settingsRepository;
    }

    public override async Task<bool> RequestCloseViewAsync(bool exit)
    {
        // It saves and returns false only when the repository has changes and the dialog returns
        // true; with no changes, or after No, Cancel or dismissal, it returns true.
        if (this.settingsRepository.HasChanges() && await this.InteractionService.DisplayDismissibleConfirmDialogAsync(ResourceExtensions.GetLocalized("Warning_CloseWindowModalTitle"), ResourceExtensions.GetLocalized("Warning_CloseWindowModalDescription"), DialogButton.YesNoCancel).ConfigureAwait(false) == true)
        {
            await this.SaveChangesAsync().ConfigureAwait(false);
            return false;
        }

        return true;
    }

    public async Task UpdateSettingsAsync(UpdateSettingsDto settingsDto)
    {
        await this.settingsRepository.UpdateSettingsAsync(settingsDto).ConfigureAwait(false);
        await this.SaveChangesAsync().ConfigureAwait(false);

        // Refresh runs only after the save step has finished.
        this.settingsRepository.RefreshSettings();
    }

    private async Task SaveChangesAsync()
    {
        try
        {
            // Saving is skipped while the view model is inactive; any exception is caught and
            // shown with its message and stack trace, not rethrown.
            if (this.IsActive)
            {
                await this.settingsRepository.SaveChangesAsync().ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            await this.InteractionService.DisplayDiagnosticDialogAsync(ResourceExtensions.GetLocalized("Error"), ResourceExtensions.GetLocalized("ErrorDescription"), ex.Message + Environment.NewLine + ex.StackTrace).ConfigureAwait(false);
        }
    }
}
