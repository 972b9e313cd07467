namespace WinClient.Domain.Constants;

/// <summary>
/// Provides command line args for the application.
/// </summary>
public static class CommandLineArgs
{
    /// <summary>
    /// Value of the command-line argument that marks an automatic start.
    /// </summary>
    public const string AutoStart = "test-autostart";
}
