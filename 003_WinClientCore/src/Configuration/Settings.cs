using WinClient.Domain.Enums;

namespace WinClient.Core.Configuration;

/// <summary>
/// User settings bound from the configuration root, which the Settings table feeds (one key per
/// property, as written by UpdateSettingsDto and the seeder).
/// </summary>
public class Settings
{
    // General
    public bool AutoStart { get; set; }

    // Video
    public VideoQuality VideoQuality { get; set; }

    // Application
    public string ApplicationName { get; set; }

    // EULA
    public bool ShowEula { get; set; }

    // Account
    public string UserName { get; set; }

    /// <summary>
    /// Encrypted password, decrypted through ICryptoProvider.
    /// </summary>
    public string PasswordHash { get; set; }

    // Connection
    public string Host { get; set; }

    public string Alias { get; set; }

    public string ServerName { get; set; }

    // Attendee
    public string DisplayName { get; set; }

    public MediaOption MediaOption { get; set; }

    public bool CameraMuted { get; set; }

    public bool MicrophoneMuted { get; set; }

    public bool SearchTipDismissed { get; set; }

    // Feature flags
    public bool EnableSmoothNavigation { get; set; }

    public bool EnableDirectMedia { get; set; }

    public bool AllowUnregisteredMode { get; set; }

    public bool EnableDualScreen { get; set; }

    public bool AllowInsecureConnections { get; set; }

    public bool EnableCrashDumpsCollecting { get; set; }
}
