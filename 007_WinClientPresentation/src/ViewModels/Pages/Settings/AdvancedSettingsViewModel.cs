/*
 * Backs the advanced settings page, which covers start-up launch, visual theme, display language
 * and the application name. The constructor seeds the backing fields from the stored settings and
 * services, and OnViewLoadedAsync then refreshes the auto-start state from the privacy service.
 * Generated property-change hooks keep settings and services in step with the UI. A language
 * change shows a dialog in the settings window. Receive handles DialogResponseMessage, and when
 * the message is confirmed it asks the app to restart.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Quabelix.Logging;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Domain.Enums;
using WinClient.Presentation.Activation;
using WinClient.Presentation.Components.Enums;
using WinClient.Presentation.Utilities;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Windows;

namespace WinClient.Presentation.ViewModels.Pages.Settings;

using Settings = global::WinClient.Core.Configuration.Settings;

public partial class AdvancedSettingsViewModel : SettingsBasePageViewModel, IRecipient<DialogResponseMessage>
{
    private readonly IThemeSelectorService themeSelectorService;
    private readonly ILanguageSelectorService languageSelectorService;
    private readonly ILocalizationService localizationService;
    private readonly IPrivacyService privacyService;
    private readonly IActivationService activationService;
    private readonly IAppResolver appResolver;

    public ObservableCollection<SelectOptionDto> Languages { get; } = new();

    public AdvancedSettingsViewModel(
        ISettingsNavigationService navigationService,
        ISettingsInteractionService interactionService,
        IThemeSelectorService themeSelectorService,
        ILanguageSelectorService languageSelectorService,
        ILocalizationService localizationService,
        IPrivacyService privacyService,
        ISettingsRepository settingsRepo,
        ILoggerFactory loggerFactory,
        IActivationService activationService,
        IAppResolver appResolver,
        Settings settings) : base(settingsRepo, navigationService, interactionService, loggerFactory)
    {
        this.themeSelectorService = themeSelectorService;
        this.languageSelectorService = languageSelectorService;
        this.localizationService = localizationService;
        this.privacyService = privacyService;
        this.activationService = activationService;
        this.appResolver = appResolver;

        // Writing the backing fields directly skips the generated setters, so no change hooks fire
        // during construction. Without this, nothing is persisted and no restart dialog appears
        // before the page loads.
        this.autoStart = settings.AutoStart;
        this.visualTheme = this.themeSelectorService.Theme;
        this.applicationName = settings.ApplicationName;

        this.localizationService.GetAvailableLanguages().ForEach(lang =>
        {
            Languages.Add(new SelectOptionDto(lang.DisplayName, lang.Tag));
        });
        // Built from the current language, not picked from Languages, and stored in the field so
        // that OnSelectedLanguageChanged does not run at startup.
        this.selectedLanguage = new SelectOptionDto(this.languageSelectorService.Language.DisplayName, this.languageSelectorService.Language.Tag);
    }

    public override async Task OnViewLoadedAsync()
    {
        // The continuations resume on the captured context because these assignments raise change
        // notifications for bound controls. Assigning AutoStart here triggers OnAutoStartChanged
        // when the value differs from the current one.
        this.CanAutoStart = await this.privacyService.IsStartupAccessGrantedAsync().ConfigureAwait(true);
        this.AutoStart = await this.privacyService.IsStartupAccessEnabledAsync().ConfigureAwait(true);
    }

    [ObservableProperty]
    private bool canAutoStart;

    [ObservableProperty]
    private bool autoStart;

    [ObservableProperty]
    private VisualTheme visualTheme;

    [ObservableProperty]
    private SelectOptionDto selectedLanguage;

    [ObservableProperty]
    private string applicationName;

    [InterceptProperty]
    async partial void OnSelectedLanguageChanged(SelectOptionDto value)
    {
        // Matches the option's Text against each language's display name. Single throws if no
        // language matches or if more than one does.
        var language = this.localizationService.GetAvailableLanguages().Single(lang => lang.DisplayName == value.Text);

        await this.languageSelectorService.SetLanguageAsync(language);

        // The dialog is parented to the settings window.
        await this.activationService
            .ActivateAsync<DialogWindow>(new DialogActivatedEventArgs(
                    "DevTools_RestartModalTitle".GetLocalized(),
                    "Appearance_ConfirmationDialog".GetLocalized(),
                    DialogButton.OKCancel,
                    ButtonStyle.Normal),
                parent: appResolver.SettingsWindow);
    }

    /// <summary>
    /// The write is fire-and-forget and stores the flag as its string form. It runs after every
    /// real change, including those from OnViewLoadedAsync and ToggleAutoStartAsync.
    /// </summary>
    [InterceptProperty]
    partial void OnAutoStartChanged(bool value)
        => _ = this.UpdateSettingsAsync(new UpdateSettingsDto
        {
            AutoStart = value.ToString()
        });

    [RelayCommand]
    [InterceptCommand]
    private async Task ToggleAutoStartAsync(bool autoStart)
    {
        // if autostart is desired, enable it and set the property to the request state if successful
        if (autoStart)
        {
            // For example, if the request is true and enabling fails, AutoStart becomes false, so
            // the toggle snaps back.
            var success = await this.privacyService.EnableStartupAccessAsync().ConfigureAwait(true);

            AutoStart = success ? autoStart : !autoStart;
            return;
        }

        // if autostart is not desired, disable and set the property to the returned state (opposite of success)
        AutoStart = !await this.privacyService.DisableStartupAccessAsync().ConfigureAwait(true);
    }

    [RelayCommand]
    [InterceptCommand]
    private void SwitchTheme(object param)
    {
        var theme = param.ParseEnum<VisualTheme>();

        // Setting the same theme again does nothing, so no service call is made.
        if (VisualTheme != theme)
        {
            VisualTheme = theme;
            _ = themeSelectorService.SetThemeAsync(theme);
        }
    }

    #region Interceptions

    [InterceptMessage]
    public async void Receive(DialogResponseMessage message)
    {
        if (message.Confirmed)
        { 
            // AppInstance.Restart returns only when the restart did not happen, so the dialog
            // below shows the returned failure reason.
            var result = Microsoft.Windows.AppLifecycle.AppInstance.Restart(string.Empty);

           await this.InteractionService.DisplayErrorDialogAsync("Error".GetLocalized(), result.ToString()).ConfigureAwait(false);
        }
    }

    #endregion
}
