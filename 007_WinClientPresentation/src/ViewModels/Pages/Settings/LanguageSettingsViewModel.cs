/*
 * Fills the language list from the localization service and takes the current selection from the
 * language selector service when it is built. When the user picks a language, a confirmation
 * dialog is shown first and the chosen language is then applied whatever the answer. The app
 * restarts only when the dialog returns true.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Windows.AppLifecycle;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Domain.Enums;
using Quabelix.Logging;
using WinClient.Presentation.Utilities.Extensions;

namespace WinClient.Presentation.ViewModels.Pages.Settings;

/// <summary>
/// View model for the language settings page.
/// </summary>
public partial class LanguageSettingsViewModel : SettingsBasePageViewModel
{
    /// <summary>
    /// Reads and sets the active language.
    /// </summary>
    private readonly ILanguageSelectorService languageSelectorService;
    /// <summary>
    /// Supplies the list of available languages; the change hook looks the chosen language up again
    /// from it.
    /// </summary>
    private readonly ILocalizationService localizationService;

    [ObservableProperty] private SelectOptionDto selectedLanguage;

    /// <summary>
    /// Gets the available languages.
    /// </summary>
    public ObservableCollection<SelectOptionDto> Languages { get; } = [];

    /// <summary>
    /// Initializes a new instance of the <see cref="LanguageSettingsViewModel"/> class.
    /// </summary>
    /// <param name="navigationService">The navigation service.</param>
    /// <param name="interactionService">The interaction service.</param>
    /// <param name="languageSelectorService">The language selector service.</param>
    /// <param name="localizationService">The localization service.</param>
    /// <param name="settingsRepo">The settings repository</param>
    /// <param name="loggerFactory">The logger</param>
    public LanguageSettingsViewModel(
        ISettingsNavigationService navigationService,
        ISettingsInteractionService interactionService,
        ILanguageSelectorService languageSelectorService,
        ILocalizationService localizationService,
        ISettingsRepository settingsRepo,
        ILoggerFactory loggerFactory
    ) : base(settingsRepo, navigationService, interactionService, loggerFactory)
    {
        this.languageSelectorService = languageSelectorService;
        this.localizationService = localizationService;

        // Load available languages
        this.localizationService
            .GetAvailableLanguages()
            .ForEach(lang => Languages.Add(new SelectOptionDto(lang.DisplayName, lang.Tag)));

        // Initialize selected language
        selectedLanguage = new SelectOptionDto(
            this.languageSelectorService.Language.DisplayName,
            this.languageSelectorService.Language.Tag
        );
    }

    [InterceptProperty]
    async partial void OnSelectedLanguageChanged(SelectOptionDto value)
    {
        // The dialog's answer is only read after the language has already been saved below.
        var result = await InteractionService
            .DisplayConfirmDialogAsync(
                "DevTools_RestartModalTitle".GetLocalized(),
                "Language_ConfirmationDialog".GetLocalized(),
                DialogButton.OKCancel
            )
            .ConfigureAwait(false);

        // The language is matched by display name, not tag. Single throws if no language, or more
        // than one, has that name.
        var language = localizationService.GetAvailableLanguages().Single(lang => lang.DisplayName == value.Text);
        // This runs even when the user cancels, so the new language is saved and takes effect on a
        // later start.
        await languageSelectorService.SetLanguageAsync(language);

        if (result)
        {
            // AppInstance.Restart returns only when the restart did not happen. Its failure reason
            // is then shown as the error dialog's text.
            var response = AppInstance.Restart(string.Empty);
            await InteractionService.DisplayErrorDialogAsync("Error".GetLocalized(), response.ToString());
        }
    }
}
