namespace WinClient.Core.Configuration;

/// <summary>
/// The "LocalSettings" configuration section: file and folder names relative to the application
/// data folder, whose location depends on packaging (PackagedSettings, UnPackagedSettings).
/// </summary>
public abstract class LocalSettings
{
    /// <summary>
    /// Folder name under LocalApplicationData used by unpackaged installs.
    /// </summary>
    public string ApplicationDataFolder { get; set; }

    public string LocalSettingsFile { get; set; }

    public string AppLogFile { get; set; }

    public string PulseLogFile { get; set; }

    public string IncidentsFolder { get; set; }

    public abstract string ApplicationDataFolderPath { get; }

    public string AppLogFilePath => Path.Combine(ApplicationDataFolderPath, AppLogFile);

    public string PulseLogFilePath => Path.Combine(ApplicationDataFolderPath, PulseLogFile);

    public string IncidentsFolderPath => Path.Combine(ApplicationDataFolderPath, IncidentsFolder);
}
