/*
 * Compares the running app version with the one stored under the AppVersion local setting.
 * InitializeAsync must run before FirstInstall or UpToDate are read, since both stay false until
 * then. SetCurrentVersionAsync stores the running version, so later starts see the app as up to
 * date.
 */
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;

namespace WinClient.Infrastructure.Services;

public class VersionSelectorService : IVersionSelectorService
{
    public bool FirstInstall { get; private set; }
    public bool UpToDate { get; private set; }

    private const string VersionKey = "AppVersion";
    private readonly IVersioningService versioningService;
    private readonly ILocalSettingsService localSettingsService;

    public VersionSelectorService(IVersioningService versioningService, ILocalSettingsService localSettingsService)
    {
        this.versioningService = versioningService;
        this.localSettingsService = localSettingsService;
    }

    public async Task InitializeAsync()
    {
        VersionDto currentVersion = ReadCurrentVersion();
        var settingsVersion = await LoadVersionFromSettingsAsync()
            .ConfigureAwait(false);

        // Compares the two versions with VersionDto equality. When no version is stored, UpToDate
        // is false and FirstInstall is true.
        UpToDate = currentVersion == settingsVersion;
        FirstInstall = settingsVersion is null;
    }

    public async Task SetCurrentVersionAsync()
    {
        VersionDto currentVersion = ReadCurrentVersion();
        await SaveVersionInSettingsAsync(currentVersion)
            .ConfigureAwait(false);
    }

    private VersionDto ReadCurrentVersion()
    {
        return versioningService.GetAppVersion();
    }

    private async Task<VersionDto?> LoadVersionFromSettingsAsync()
    {
        return await localSettingsService.ReadSettingAsync<VersionDto>(VersionKey)
            .ConfigureAwait(false);
    }

    private async Task SaveVersionInSettingsAsync(VersionDto version)
    {
        await localSettingsService.SaveSettingAsync(VersionKey, version)
            .ConfigureAwait(false);
    }
}
