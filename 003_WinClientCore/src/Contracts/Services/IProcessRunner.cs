using System.Diagnostics;

namespace WinClient.Core.Contracts.Services;

/// <summary>
/// Helpers for restarting, checking elevation and checking launch origin.
/// </summary>
public interface IProcessRunner
{
    /// <summary>
    /// Restart the application; if elevated is specified, will ask (once) with UAC dialog
    /// (return false if unable to start - notify the user to run it with elevated privileges.
    /// </summary>
    bool TryRestart(bool elevated = false);

    /// <summary>
    /// Checks the current process. TryRestart(true) is the route to gain elevation.
    /// </summary>
    bool HasElevatedPrivileges();

    /// <summary>
    /// Check if the process has parent (for protocol <see cref="TryRestart(bool)"/> use case).
    /// </summary>
    Process GetParent();

    /// <summary>
    /// <para><c>false</c> if it was opened with executable <see cref="Environment.ProcessPath"/>.</para>
    /// <para><c>true</c> if it was opened with <see cref="Process.MainModule"/> Processes. Check path and hash (Authenticode or file hash) if untrusted.</para>
    /// <para><c>null</c> if missing sufficient context - notify the user and inform about possible security risk.</para>
    /// </summary>
    bool? IsTrustedOrigin();
}
