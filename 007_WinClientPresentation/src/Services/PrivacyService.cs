/*
 * Reports camera, microphone, notification and launch-at-startup access, and turns the startup
 * task on or off. Device status comes from access objects created in the constructor for video and
 * audio capture. Notification access is read from the manager's default setting. Startup goes
 * through the StartupTask with AppDefaults.TaskId, used only when RuntimeHelper.IsMSIX is true.
 */
using Windows.ApplicationModel;
using Windows.Devices.Enumeration;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Core.Helpers;
using WinClient.Domain.Enums;
using WinClient.Presentation.Managers;
using Microsoft.Windows.AppNotifications;
using WinClient.Domain.Constants;

namespace WinClient.Presentation.Services;

public class PrivacyService : IPrivacyService
{
    private readonly INotificationManager notificationManager;

    private DeviceAccessInformation cameraAccessInfo;

    private DeviceAccessInformation microphoneAccessInfo;

    public PrivacyService(INotificationManager notificationManager)
    {
        this.notificationManager = notificationManager;

        this.cameraAccessInfo = DeviceAccessInformation.CreateFromDeviceClass(DeviceClass.VideoCapture);
        this.microphoneAccessInfo = DeviceAccessInformation.CreateFromDeviceClass(DeviceClass.AudioCapture);

        this.cameraAccessInfo.AccessChanged += CameraAccessInfo_AccessChanged;
        this.microphoneAccessInfo.AccessChanged += MicrophoneAccessInfo_AccessChanged;
    }

    public bool IsDeviceAccessGranted()
    {
        // Both camera and microphone must be Allowed. Speakers are not part of this check.
        return this.IsDeviceAccessGranted(this.cameraAccessInfo) && this.IsDeviceAccessGranted(this.microphoneAccessInfo);
    }

    public bool IsDeviceAccessGranted(DeviceType type)
    {
        // Speaker is always true because no access object is kept for output. Any other DeviceType
        // value throws.
        return type switch
        {
            DeviceType.Camera => this.IsDeviceAccessGranted(this.cameraAccessInfo),
            DeviceType.Microphone => this.IsDeviceAccessGranted(this.microphoneAccessInfo),
            DeviceType.Speaker => true,
            _ => throw new DeviceTypeNotSupportedException(type),
        };
    }

    public bool IsNotificationAccessGranted()
    {
        // IsSupported is checked first, so Setting is not read where app notifications are
        // unsupported.
        return AppNotificationManager.IsSupported()
            && this.notificationManager.Default.Setting == AppNotificationSetting.Enabled;
    }

    public async Task<bool> IsStartupAccessEnabledAsync()
    {
        if (!RuntimeHelper.IsMSIX) return false;

        var startupTask = await StartupTask.GetAsync(AppDefaults.TaskId);
        // EnabledByPolicy counts as enabled too. Every disabled state gives false.
        return startupTask.State.IsOneOf(StartupTaskState.Enabled, StartupTaskState.EnabledByPolicy);
    }

    public async Task<bool> IsStartupAccessGrantedAsync()
    {
        // As for IsStartupAccessEnabledAsync: StartupTask exists only for packaged apps.
        return RuntimeHelper.IsMSIX;
    }

    public async Task<bool> EnableStartupAccessAsync()
    {
        // Unpackaged runs return false without touching StartupTask.
        if (!await IsStartupAccessGrantedAsync().ConfigureAwait(continueOnCapturedContext: false)) return false;

        var startupTask = await StartupTask.GetAsync(AppDefaults.TaskId);
        var state = await startupTask.RequestEnableAsync();
        // Only Enabled counts as success. EnabledByPolicy or a user-disabled state returns false
        // here, although IsStartupAccessEnabledAsync treats EnabledByPolicy as enabled.
        return state == StartupTaskState.Enabled;
    }

    public async Task<bool> DisableStartupAccessAsync()
    {
        if (!await IsStartupAccessGrantedAsync().ConfigureAwait(continueOnCapturedContext: false)) return false;

        var startupTask = await StartupTask.GetAsync(AppDefaults.TaskId);
        startupTask.Disable();
        // The result is true whenever the task was found, without rereading its state.
        return true;
    }

    private void CameraAccessInfo_AccessChanged(DeviceAccessInformation sender, DeviceAccessChangedEventArgs args)
    {
    }

    private void MicrophoneAccessInfo_AccessChanged(DeviceAccessInformation sender, DeviceAccessChangedEventArgs args)
    {
    }

    private bool IsDeviceAccessGranted(DeviceAccessInformation accessInfo)
    {
        // Only Allowed counts. Unspecified and any denied status give false.
        return accessInfo.CurrentStatus == DeviceAccessStatus.Allowed;
    }
}
