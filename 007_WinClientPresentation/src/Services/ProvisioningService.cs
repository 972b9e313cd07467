/*
 * Applies a provisioning link to the application settings. ProvisionAsync first works out which
 * values actually change, then applies auto start through the privacy service, persists all
 * settings through a scoped settings repository, and finally toggles crash dump collection, which
 * needs administrator rights. Failures are reported as flags on ProvisionResultDto rather than as
 * exceptions. A failed crash dump change either triggers an elevated restart or writes the current
 * Settings values back.
 */
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;

namespace WinClient.Presentation.Services
{
    public class ProvisioningService : IProvisioningService
    {
        private readonly Settings settings;
        private readonly IPrivacyService privacyService;
        private readonly IProcessRunner processRunner;
        private readonly ICrashReportingService crashReportingService;
        private readonly IServiceProvider serviceProvider;

        public ProvisioningService(Settings settings, IPrivacyService privacyService, IProcessRunner processRunner, ICrashReportingService crashReportingService, IServiceProvider serviceProvider)
        {
            this.settings = settings;
            this.privacyService = privacyService;
            this.processRunner = processRunner;
            this.crashReportingService = crashReportingService;
            this.serviceProvider = serviceProvider;
        }

        public async Task<ProvisionResultDto> ProvisionAsync(ProvisionLinkDto provisionLink, bool userProvisioned)
        {
            // Each flag is set only when the link value parses as a boolean and differs from the
            // current setting. For example, AutoStart "True" with settings.AutoStart false sets
            // applyAutoStart, while null or "yes" leaves it false. All three are computed before
            // anything is written.
            var applyAutoStart = bool.TryParse(provisionLink.AutoStart, out bool autoStart) && autoStart != this.settings.AutoStart;
            var applyIncidentReports = bool.TryParse(provisionLink.IncidentReports, out bool incidentReports) && incidentReports != this.settings.EnableCrashDumpsCollecting;
            var applyAlias = !provisionLink.Alias.IsNullOrEmptyOrWhiteSpace() && provisionLink.Alias != this.settings.Alias;

            // Auto start is handled first, so if it fails nothing has been saved yet and only
            // AutoStartFailed is set.
            if (applyAutoStart && !await this.TryApplyAutoStartAsync(autoStart).ConfigureAwait(false))
            {
                return new()
                {
                    AutoStartFailed = true
                };
            }

            await this.ApplySettingsAsync(provisionLink).ConfigureAwait(false);

            if (applyIncidentReports && !this.TryEnableCrashDumpsCollecting(incidentReports))
            {
                // When elevation is missing, a user-provisioned request tries to relaunch
                // elevated, and a successful relaunch exits this process. Otherwise, or if the
                // relaunch fails, the values held in settings are written back and
                // IncidentReportsFailed is returned.
                if (!userProvisioned || !this.processRunner.TryRestart(elevated: true))
                {
                    await this.RevertSettingsAsync().ConfigureAwait(false);
                    return new()
                    {
                        IncidentReportsFailed = true
                    };
                }
            }

            return new()
            {
                AliasApplied = applyAlias,
                IncidentReportsApplied = applyIncidentReports
            };
        }

        private Task ApplySettingsAsync(ProvisionLinkDto provisionLink)
        {
            // Each field falls back to the current setting, as a string, only when the link value
            // is null; any other string passes through unchanged. DefaultJoin is matched
            // case-insensitively, so "presentation" maps to MediaOption.Preso and any unrecognised
            // value keeps the current media option.
            var settingsDto = new UpdateSettingsDto
            {
                Alias = provisionLink.Alias ?? this.settings.Alias,
                VideoQuality = provisionLink.VideoQuality ?? this.settings.VideoQuality.ToString(),
                MediaOption = provisionLink.DefaultJoin?.ToUpperInvariant() switch
                {
                    "VIDEO" => MediaOption.Video.ToString(),
                    "AUDIO" => MediaOption.Audio.ToString(),
                    "PRESENTATION" => MediaOption.Preso.ToString(),
                    _ => this.settings.MediaOption.ToString()
                },
                CameraMuted = provisionLink.MuteCameraOnJoin ?? this.settings.CameraMuted.ToString(),
                MicrophoneMuted = provisionLink.MuteMicrophoneOnJoin ?? this.settings.MicrophoneMuted.ToString(),
                EnableDualScreen = provisionLink.OpenSharedContent ?? this.settings.EnableDualScreen.ToString(),
                AutoStart = provisionLink.AutoStart ?? this.settings.AutoStart.ToString(),
                EnableCrashDumpsCollecting = provisionLink.IncidentReports ?? this.settings.EnableCrashDumpsCollecting.ToString()
            };

            return this.UpdateSettingsAsync(settingsDto);
        }

        private Task RevertSettingsAsync()
        {
            var settingsDto = new UpdateSettingsDto
            {
                Alias = this.settings.Alias,
                VideoQuality = this.settings.VideoQuality.ToString(),
                MediaOption = this.settings.MediaOption.ToString(),
                CameraMuted = this.settings.CameraMuted.ToString(),
                MicrophoneMuted = this.settings.MicrophoneMuted.ToString(),
                EnableDualScreen = this.settings.EnableDualScreen.ToString(),
                AutoStart = this.settings.AutoStart.ToString(),
                EnableCrashDumpsCollecting = this.settings.EnableCrashDumpsCollecting.ToString()
            };

            return this.UpdateSettingsAsync(settingsDto);
        }

        /// <summary>
        /// Each write resolves its own ISettingsRepository through RunInScopeAsync, and the
        /// repository is refreshed only after the changes are saved.
        /// </summary>
        private Task UpdateSettingsAsync(UpdateSettingsDto settingsDto) =>
            this.serviceProvider.RunInScopeAsync<ISettingsRepository>(async settingsRepo =>
            {
                await settingsRepo.UpdateSettingsAsync(settingsDto).ConfigureAwait(false);
                await settingsRepo.SaveChangesAsync().ConfigureAwait(false);
                settingsRepo.RefreshSettings();
            });

        /// <summary>
        /// A false result from here makes ProvisionAsync stop with AutoStartFailed before any
        /// settings are saved.
        /// </summary>
        private async Task<bool> TryApplyAutoStartAsync(bool autoStart)
        {
            // If startup access is granted, then try enabling/disabling auto start
            if (await this.privacyService.IsStartupAccessGrantedAsync().ConfigureAwait(false))
            {
                return autoStart
                    ? await this.privacyService.EnableStartupAccessAsync().ConfigureAwait(true)
                    : await this.privacyService.DisableStartupAccessAsync().ConfigureAwait(true);
            }

            return false;
        }

        /// <summary>
        /// Returns true after calling EnableCrashDumps or DisableCrashDumps, without receiving a
        /// result from either call. A false result, meaning the user is not an administrator, sends
        /// ProvisionAsync into its restart-or-revert path.
        /// </summary>
        private bool TryEnableCrashDumpsCollecting(bool enableCrashDumpsCollecting)
        {
            // If user has elevated privileges, then try enabling/disabling incident reporting
            if (this.processRunner.HasElevatedPrivileges())
            {
                if (enableCrashDumpsCollecting)
                {
                    this.crashReportingService.EnableCrashDumps();
                }
                else
                {
                    this.crashReportingService.DisableCrashDumps();
                }

                return true;
            }

            return false;
        }
    }
}
