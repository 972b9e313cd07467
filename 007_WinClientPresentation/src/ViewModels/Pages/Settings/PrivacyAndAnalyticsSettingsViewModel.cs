/*
 * Backs a settings page that switches crash dump collection on or off. The initial value comes
 * from the loaded settings. A toggle sets the observable property, whose generated change hook
 * saves the new value. The view model then applies the value through the crash reporting service
 * when the process is elevated, and otherwise requests an elevated restart. If neither works, the
 * property is reverted and an error dialog is shown.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using Quabelix.Logging;

namespace WinClient.Presentation.ViewModels.Pages.Settings
{
    using Settings = global::WinClient.Core.Configuration.Settings;

    public partial class PrivacyAndAnalyticsSettingsViewModel : SettingsBasePageViewModel
    {
        private readonly IProcessRunner processRunner;
        private readonly ICrashReportingService crashReportingService;

        [ObservableProperty]
        private bool enableCrashDumpsCollecting;

        public PrivacyAndAnalyticsSettingsViewModel(
            ISettingsNavigationService navigationService,
            ISettingsInteractionService interactionService,
            ILoggerFactory loggerFactory,
            ISettingsRepository settingsRepo,
            IProcessRunner processRunner,
            ICrashReportingService crashReportingService,
            Settings settings)
            : base(settingsRepo, navigationService, interactionService, loggerFactory)
        {
            this.processRunner = processRunner;
            this.crashReportingService = crashReportingService;

            // Writing the backing field rather than the property skips the change hook, so loading
            // the initial value does not trigger a save.
            enableCrashDumpsCollecting = settings.EnableCrashDumpsCollecting;
        }

        [RelayCommand]
        [InterceptCommand]
        private async Task ToggleEnableCrashDumpsCollectingAsync(bool enableCrashDumpsCollecting)
        {
            EnableCrashDumpsCollecting = enableCrashDumpsCollecting;

            // Short-circuit evaluation means the elevated restart is requested only when the
            // process lacks elevation.
            var applied = TryEnableCrashDumpsCollecting() || processRunner.TryRestart(elevated: true);
            if (!applied)
            {
                // Reverting goes through the property, so the change hook runs again and saves the
                // restored value.
                EnableCrashDumpsCollecting = !EnableCrashDumpsCollecting;
                await InteractionService.DisplayErrorDialogAsync(
                    "Error".GetLocalized(),
                    "DevTools_RestartElevatedFailedModalDescription".GetLocalized())
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Returns false and leaves the service untouched when the process is not elevated.
        /// Otherwise it enables or disables dumps to match the current property value and returns
        /// true.
        /// </summary>
        private bool TryEnableCrashDumpsCollecting()
        {
            if (processRunner.HasElevatedPrivileges())
            {
                if (EnableCrashDumpsCollecting)
                {
                    crashReportingService.EnableCrashDumps();
                }
                else
                {
                    crashReportingService.DisableCrashDumps();
                }

                return true;
            }

            return false;
        }

        [InterceptProperty]
        partial void OnEnableCrashDumpsCollectingChanged(bool value)
        {
            // The save is not awaited, so the hook returns before it completes. The bool is stored
            // as text, for example "True".
            _ = UpdateSettingsAsync(new UpdateSettingsDto
            {
                EnableCrashDumpsCollecting = value.ToString(),
            });
        }
    }
}
