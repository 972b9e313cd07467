/*
 * Keeps track of the app's chosen UI language. On startup it restores a language saved in local
 * settings, but only if that language matches one the localization service lists; otherwise it
 * uses the localization service's current language. Changing the language sets the property first,
 * then applies it as the primary language override when running as MSIX, then saves it. Language
 * stays null until InitializeAsync has run.
 */
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Core.Helpers;

namespace WinClient.Presentation.Services;

public class LanguageSelectorService : ILanguageSelectorService
{
    private const string SettingsKey = "AppRequestedLanguage";

    private readonly ILocalSettingsService localSettingsService;
    private readonly ILocalizationService localizationService;

    public LanguageSelectorService(ILocalizationService localizationService, ILocalSettingsService localSettingsService)
    {
        this.localizationService = localizationService;
        this.localSettingsService = localSettingsService;
    }

    public LanguageDto Language { get; private set; }

    public async Task InitializeAsync()
    {
        LanguageDto savedLanguage = await LoadLanguageFromSettingsAsync().ConfigureAwait(false);
        Language = savedLanguage ?? localizationService.GetLanguage();
    }

    public async Task SetLanguageAsync(LanguageDto language)
    {
        SetLanguage(language);
        await SaveLanguageInSettingsAsync(language).ConfigureAwait(false);
    }

    private void SetLanguage(LanguageDto language)
    {
        Language = language;

        if (RuntimeHelper.IsMSIX)
        {
            global::Windows.Globalization.ApplicationLanguages.PrimaryLanguageOverride = language.Tag;
        }
    }

    private async Task<LanguageDto> LoadLanguageFromSettingsAsync()
    {
        LanguageDto language = await localSettingsService.ReadSettingAsync<LanguageDto>(SettingsKey).ConfigureAwait(false);
        // The match uses LanguageDto's == operator. A saved value that is not listed, or a missing
        // setting read as default, gives null, which sends InitializeAsync to its fallback.
        // SingleOrDefault throws if two listed languages match.
        return localizationService.GetAvailableLanguages().SingleOrDefault(lang => lang == language);
    }

    private Task SaveLanguageInSettingsAsync(LanguageDto language) =>
        localSettingsService.SaveSettingAsync(SettingsKey, language);
}
