/*
 * Holds settings values as plain strings, including ones that read as flags or numbers, such as
 * AutoStart or VideoQuality, so any parsing falls to the code that reads them. No constructor or
 * initializer sets them, so every property of a new instance is null until it is assigned.
 */
namespace WinClient.Core.DTOs;

public class UpdateSettingsDto
{
    public string AutoStart { get; set; }

    public string VideoQuality { get; set; }

    public string ApplicationName { get; set; }

    public string ShowEula { get; set; }

    public string UserName { get; set; }

    public string PasswordHash { get; set; }

    public string Host { get; set; }

    public string Alias { get; set; }

    public string DisplayName { get; set; }

    public string MediaOption { get; set; }

    public string CameraMuted { get; set; }

    public string MicrophoneMuted { get; set; }

    public string ServerName { get; set; }

    public string SearchTipDismissed { get; set; }

    public string EnableSmoothNavigation { get; set; }

    public string EnableDirectMedia { get; set; }

    public string AllowUnregisteredMode { get; set; }

    public string EnableDualScreen { get; set; }

    public string AllowInsecureConnections { get; set; }

    public string EnableCrashDumpsCollecting { get; set; }
}
