/*
 * Page view model backed by a repository. When the page is asked to close with unsaved changes, it
 * prompts the user and can save them. SaveChangesAsync saves only while the page is active and
 * shows a diagnostic dialog if saving fails.
 */
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Pages.Base;
using Quabelix.Logging;

namespace WinClient.Presentation.ViewModels.Pages.Base;

public abstract class DataPageViewModel(
    IRepository repository,
    INavigationService navigationService,
    IInteractionService interactionService,
    ILoggerFactory loggerFactory)
    : BasePageViewModel(navigationService, interactionService, loggerFactory)
{
    private readonly IRepository repository = repository;

    public override async Task<bool> RequestCloseViewAsync(bool exit)
    {
        // The prompt appears only if the base allows closing and the repository reports changes;
        // otherwise the request returns true at once.
        if (await base.RequestCloseViewAsync(exit).ConfigureAwait(false) && repository.HasChanges())
        {
            var description = "Warning_CloseWindowModalDescription".GetLocalized();
            var confirm = await InteractionService.DisplayDismissibleConfirmDialogAsync("Warning_CloseWindowModalTitle".GetLocalized(), description, DialogButton.YesNoCancel).ConfigureAwait(false);

            // Yes saves and returns false. No, Cancel or a dismissed dialog returns true without
            // saving.
            if (confirm == true)
            {
                await SaveChangesAsync().ConfigureAwait(false);

                return false;
            }
        }

        return true;
    }

    public virtual async Task SaveChangesAsync()
    {
        try
        {
            // After OnNavigatedFrom, IsActive is false, so a call at that point saves nothing and
            // raises no error.
            if (IsActive)
            {
                await repository.SaveChangesAsync().ConfigureAwait(false);
            }
        }
        catch (Exception ex)
        {
            // Errors are shown with their message and stack trace and are not rethrown, so callers
            // such as the close prompt carry on as if the save had finished.
            await InteractionService.DisplayDiagnosticDialogAsync("Error".GetLocalized(), "ErrorDescription".GetLocalized(), ex.Message + Environment.NewLine + ex.StackTrace).ConfigureAwait(false);
        }
    }
}
