/*
 * Maps view-model type names to page types so navigation can resolve a page from a view-model key.
 * The constructor registers every pair. Configure rejects both a repeated key and a page type
 * already mapped, so the mapping is one-to-one and a bad registration fails at construction.
 * GetPageType looks the key up and throws for unknown keys. Both methods lock the dictionary.
 */
using Microsoft.UI.Xaml.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using WinClient.Core.Contracts.Services;
using WinClient.Presentation.Views.Pages.Main;
using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Presentation.ViewModels.Pages.Registration;
using WinClient.Presentation.Views.Pages.Registration;
using WinClient.Presentation.ViewModels.Pages.Settings;
using WinClient.Presentation.Views.Pages.Settings;
using WinClient.Presentation.ViewModels.Pages.ConferenceSettings;
using WinClient.Presentation.Views.Pages.ConferenceSettings;

namespace WinClient.Presentation.Services;

public class PageService : IPageService
{
    /// <summary>
    /// The key is typeof(TVm).FullName and the value is the page type. Lookups must therefore pass
    /// the view model's full type name, not its short name.
    /// </summary>
    private readonly Dictionary<string, Type> pages = [];

    /// <summary>
    /// Registration order does not affect lookups. Adding a pair whose view model or page is
    /// already registered makes this constructor throw.
    /// </summary>
    public PageService()
    {
        // Main Pages
        Configure<HelloViewModel, HelloPage>();
        Configure<SSOMainViewModel, SSOMainPage>();
        Configure<SSOSettingsViewModel, SSOSettingsPage>();
        Configure<NameViewModel, NamePage>();
        Configure<WelcomeViewModel, WelcomePage>();

        // Registration Pages
        Configure<SuccessSSOViewModel, SuccessSSOPage>();
        Configure<SuccessNotSSOViewModel, SuccessNotSSOPage>();

        // Tab Left Pages
        Configure<FavoritesViewModel, FavoritesPage>();
        Configure<RecentViewModel, RecentPage>();

        // Tab Right Pages
        Configure<JoinMainViewModel, JoinMainPage>();
        Configure<JoinIncomingViewModel, JoinIncomingPage>();

        // Conversation Pages
        Configure<ConferenceViewModel, ConferencePage>();

        // Registration Pages
        Configure<RegistrationViewModel, RegistrationPage>();
        Configure<RegistrationEndpointViewModel, RegistrationEndpointPage>();
        Configure<RegistrationCredentialsViewModel, RegistrationCredentialsPage>();
        Configure<RegistrationFailureViewModel, RegistrationFailurePage>();
        Configure<RegistrationSuccessViewModel, RegistrationSuccessPage>();

        //Settings Pages
        Configure<SettingsViewModel, SettingsPage>();
        Configure<AdvancedSettingsViewModel, AdvancedSettingsPage>();
        Configure<MultimediaSettingsViewModel, MultimediaSettingsPage>();
        Configure<JoiningSettingsViewModel, JoiningSettingsPage>();
        Configure<RegistrationSettingsViewModel, RegistrationSettingsPage>();
        Configure<DevToolsSettingsViewModel, DevToolsSettingsPage>();
        Configure<AboutSettingsViewModel, AboutSettingsPage>();
        Configure<PrivacyAndAnalyticsSettingsViewModel, PrivacyAndAnalyticsSettingsPage>();
        // Conference Setting Pages
        Configure<ConferenceMenuSettingsViewModel, ConferenceMenuSettingsPage>();
        Configure<ConferenceMultimediaSettingsViewModel, ConferenceMultimediaSettingsPage>();
        Configure<ConferenceQualitySettingsViewModel, ConferenceQualitySettingsPage>();
        Configure<ConferenceLayoutSettingsViewModel, ConferenceLayoutSettingsPage>();
        Configure<LanguageSettingsViewModel, LanguageSettingsPage>();
    }

    public Type GetPageType(string key)
    {
        Type? pageType;
        // The same lock is taken in Configure, so reads never overlap a registration.
        lock (pages)
        {
            if (!pages.TryGetValue(key, out pageType))
            {
                // An unknown key is an error, not a null result, so callers need no null check.
                throw new ArgumentException($"Page not found: {key}. Did you forget to call PageService.Configure?");
            }
        }

        return pageType;
    }

    private void Configure<TVm, TV>()
        where TVm : ObservableObject
        where TV : Page
    {
        lock (pages)
        {
            // The null-forgiving operator relies on TVm being a concrete closed type, whose
            // FullName is non-null.
            var key = typeof(TVm).FullName!;
            if (pages.ContainsKey(key))
            {
                throw new ArgumentException($"The key {key} is already configured in PageService");
            }

            Type type = typeof(TV);
            // ContainsValue scans every entry, which is cheap at registration time and keeps one
            // page from serving two view models.
            if (pages.ContainsValue(type))
            {
                // First finds the key that already owns this page type, so the message names the
                // clashing view model.
                throw new ArgumentException($"This type is already configured with key {pages.First(p => p.Value == type).Key}");
            }

            pages.Add(key, type);
        }
    }
}
