/*
 * On a first install, writes the brand's name and EULA flag into the application settings when
 * either one differs from what the settings hold. The update goes through a settings repository
 * obtained with RunInScopeAsync, which saves the change and then refreshes the settings.
 * HandleInternalAsync returns true whether or not anything was rewritten.
 */
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Quabelix.Logging;

namespace WinClient.Presentation.Activation;

public class BrandingActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly IServiceProvider serviceProvider;
    private readonly IVersionSelectorService versionSelectorService;
    private readonly Settings settings;
    private readonly BrandSettings brandSettings;

    public BrandingActivationHandler(IServiceProvider serviceProvider, IVersionSelectorService versionSelectorService, Settings settings, BrandSettings brandSettings, ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.serviceProvider = serviceProvider;
        this.versionSelectorService = versionSelectorService;
        this.settings = settings;
        this.brandSettings = brandSettings;
    }

    protected override bool CanHandleInternal(LaunchActivatedEventArgs args)
    {
        // Because this gates on FirstInstall, rebranding never runs on later launches, so brand
        // values changed after that are not reapplied.
        return versionSelectorService.FirstInstall;
    }

    protected override async Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {
        if (brandSettings.Name != settings.ApplicationName
            || brandSettings.Eula != settings.ShowEula)
        {
            await ReBrandAsync(brandSettings).ConfigureAwait(continueOnCapturedContext: false);
        }

        return true;
    }

    private Task ReBrandAsync(BrandSettings brandSettings)
    {
        // ShowEula is stored as the text of Eula, so the flag goes through ToString here.
        return UpdateSettingsAsync(new UpdateSettingsDto
        {
            ApplicationName = brandSettings.Name,
            ShowEula = brandSettings.Eula.ToString()
        });
    }

    private Task UpdateSettingsAsync(UpdateSettingsDto settingsDto)
    {
        return serviceProvider.RunInScopeAsync<ISettingsRepository>(async settingsRepo =>
        {
            // The save follows the update, and RefreshSettings comes last, after the change has
            // been persisted.
            await settingsRepo.UpdateSettingsAsync(settingsDto).ConfigureAwait(continueOnCapturedContext: false);
            await settingsRepo.SaveChangesAsync().ConfigureAwait(continueOnCapturedContext: false);

            settingsRepo.RefreshSettings();
        });
    }
}
