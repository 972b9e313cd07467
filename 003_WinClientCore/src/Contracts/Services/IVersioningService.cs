/*
 * Reports the app, Pulse and Windows versions both as values and as description strings, plus the
 * app vendor. The app description takes the application name as input.
 */
using WinClient.Core.DTOs;
using WinClient.Domain.Enums;

namespace WinClient.Core.Contracts.Services;

public interface IVersioningService
{
    VersionDto GetAppVersion();

    VersionDto GetPulseVersion();

    WindowsVersion GetWindowsVersion();

    string GetAppVersionDescription(string applicationName);

    string GetPulseVersionDescription();

    string GetWindowsVersionDescription();

    string GetAppVendor();
}
