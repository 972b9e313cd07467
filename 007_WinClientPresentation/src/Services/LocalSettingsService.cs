/*
 * Stores settings as serialized strings keyed by name. When running as MSIX it uses the packaged
 * app's local settings store; otherwise it keeps a dictionary persisted to a file in the
 * application data folder. In the file path, the first read or write creates the folder and loads
 * the file into memory. Later reads come from that dictionary, and each save writes the whole
 * dictionary back. A missing key returns default(T).
 */
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Storage;
using WinClient.Core.Extensions;
using WinClient.Core.Helpers;

namespace WinClient.Presentation.Services;

public class LocalSettingsService : ILocalSettingsService
{
    private readonly IFileService fileService;
    private readonly IDirectoryService directoryService;
    private readonly string applicationDataFolder;
    private readonly string localSettingsFile;

    /// <summary>
    /// Holds serialized strings, not typed values. On the first file-path access it is replaced by
    /// whatever the file read returns.
    /// </summary>
    private IDictionary<string, object> settings;

    private bool isInitialized;

    public LocalSettingsService(
        IFileService fileService,
        IDirectoryService directoryService,
        LocalSettings localSettings)
    {
        this.fileService = fileService;
        this.directoryService = directoryService;
        applicationDataFolder = localSettings.ApplicationDataFolderPath;
        localSettingsFile = localSettings.LocalSettingsFile;

        settings = new Dictionary<string, object>();
    }

    public async Task<T> ReadSettingAsync<T>(string key)
    {
        if (RuntimeHelper.IsMSIX)
        {
            if (global::Windows.Storage.ApplicationData.Current.LocalSettings.Values.TryGetValue(key, out object? obj))
            {
                return ((string)obj).Deserialize<T>();
            }
        }
        else
        {
            // Loads the file only on the first call. Later calls reuse the in-memory dictionary
            // without rereading the file.
            await InitializeAsync().ConfigureAwait(false);

            if (settings.TryGetValue(key, out object? obj))
            {
                return ((string)obj).Deserialize<T>();
            }
        }

        return default;
    }

    public async Task SaveSettingAsync<T>(string key, T value)
    {
        // Null is rejected in both paths, so saving null cannot clear a setting.
        ArgumentNullException.ThrowIfNull(value);

        if (RuntimeHelper.IsMSIX)
        {
            global::Windows.Storage.ApplicationData.Current.LocalSettings.Values[key] = value.Serialize();
        }
        else
        {
            await InitializeAsync().ConfigureAwait(false);

            // The in-memory entry is updated before the file write, so a failed write still leaves
            // the new value readable in this session.
            settings[key] = value.Serialize();

            await fileService.SaveAsync(applicationDataFolder, localSettingsFile, settings).ConfigureAwait(false);
        }
    }

    private async Task InitializeAsync()
    {
        if (!isInitialized)
        {
            await directoryService.CreateIfNotExistsAsync(applicationDataFolder).ConfigureAwait(false);

            IDictionary<string, object>? loadedSettings = await fileService.ReadAsync<IDictionary<string, object>>(applicationDataFolder, localSettingsFile).ConfigureAwait(false);
            // A null result from the read starts from an empty dictionary instead of failing.
            settings = loadedSettings ?? new Dictionary<string, object>();

            isInitialized = true;
        }
    }
}
