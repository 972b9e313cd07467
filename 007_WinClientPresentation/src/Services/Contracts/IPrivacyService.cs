/*
 * Declares synchronous checks for device access, either overall or per DeviceType, and for
 * notification permission.
 */
using WinClient.Domain.Enums;

namespace WinClient.Presentation.Services.Contracts;

public interface IPrivacyService
{
    bool IsDeviceAccessGranted();
    bool IsDeviceAccessGranted(DeviceType type);
    bool IsNotificationAccessGranted();
}
