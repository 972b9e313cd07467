/*
 * Permission checks for devices, notifications and launch at startup. Device access can be checked
 * overall or per DeviceType. Startup access has separate enabled and granted checks, and async
 * enable and disable calls that return a bool.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.Contracts.Services;

public interface IPrivacyService
{
    bool IsDeviceAccessGranted();

    bool IsDeviceAccessGranted(DeviceType type);

    bool IsNotificationAccessGranted();

    Task<bool> IsStartupAccessEnabledAsync();

    Task<bool> IsStartupAccessGrantedAsync();

    Task<bool> EnableStartupAccessAsync();

    Task<bool> DisableStartupAccessAsync();
}
