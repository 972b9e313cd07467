/*
 * Backs the appearance settings page: it seeds the current theme and language from their selector
 * services, fills Languages from the localization service, applies a theme switch at once, and on
 * a language change stores the choice and restarts the app if the user confirms.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using Application = Microsoft.UI.Xaml.Application;
using ResourceExtensions = WinClient.Presentation.Utilities.Extensions.ResourceExtensions;
using Microsoft.Windows.AppLifecycle;

namespace WinClient.Presentation.ViewModels.Pages.Settings;

public partial class AppearanceSettingsViewModel : BasePageViewModel
{
    /// <summary>
    /// Filled once in the constructor and not refreshed afterwards.
    /// </summary>
    public ObservableCollection<SelectOptionDto> Languages { get; } = [];

    private readonly IThemeSelectorService themeSelectorService;
    private readonly ILanguageSelectorService languageSelectorService;
    private readonly WinClient.Core.Contracts.Services.ILocalizationService localizationService;

    [ObservableProperty]
    private ElementTheme elementTheme;

    [ObservableProperty]
    private SelectOptionDto selectedLanguage;

    public AppearanceSettingsViewModel(
        ISettingsNavigationService navigationService,
        IInteractionService interactionService,
        IThemeSelectorService themeSelectorService,
        ILanguageSelectorService languageSelectorService,
        WinClient.Core.Contracts.Services.ILocalizationService localizationService,
        Quabelix.Logging.ILoggerFactory loggerFactory)
        : base(navigationService, interactionService, loggerFactory)
    {
        this.themeSelectorService = themeSelectorService;
        this.languageSelectorService = languageSelectorService;
        this.localizationService = localizationService;

        // The backing fields are set directly here, so the generated change handlers, including
        // the language-change dialog, do not run during construction.
        var currentLanguage = this.languageSelectorService.Language;
        elementTheme = this.themeSelectorService.Theme.ParseEnum<ElementTheme>();
        selectedLanguage = new SelectOptionDto(currentLanguage.DisplayName, currentLanguage.Tag);

        this.localizationService.GetAvailableLanguages().ForEach(lang => Languages.Add(new SelectOptionDto(lang.DisplayName, lang.Tag)));
    }

    [RelayCommand, InterceptCommand]
    public void SwitchTheme(ElementTheme param)
    {
        // Choosing the theme already in effect does nothing.
        if (ElementTheme != param)
        {
            ElementTheme = param;
            // ParseEnum converts the XAML theme to the VisualTheme enum that the service takes.
            themeSelectorService.SetThemeAsync(param.ParseEnum<VisualTheme>());
        }
    }

    [InterceptProperty]
    async partial void OnSelectedLanguageChanged(SelectOptionDto value)
    {
        // The dialog is shown first, but its answer only decides the restart below; the language
        // is stored either way.
        var confirmed = await this.InteractionService.DisplayConfirmDialogAsync(ResourceExtensions.GetLocalized("DevTools_RestartModalTitle"), ResourceExtensions.GetLocalized("Appearance_ConfirmationDialog"), DialogButton.OKCancel).ConfigureAwait(false);

        // Matches on display text, so Single throws if no language, or more than one, has that
        // name.
        var language = this.localizationService.GetAvailableLanguages().Single(lang => lang.DisplayName == value.Text);
        await this.languageSelectorService.SetLanguageAsync(language);

        if (!confirmed)
        {
            return;
        }

        // Restart only returns if relaunching fails; the failure reason is then shown in an error
        // dialog.
        var result = AppInstance.Restart(string.Empty);
        await this.InteractionService.DisplayErrorDialogAsync(ResourceExtensions.GetLocalized("Error"), result.ToString());
    }
}
