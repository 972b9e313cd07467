namespace WinClient.Core.Hooks;

/// <summary>
/// Win32 WinEvent codes (EVENT_* in WinUser.h) that the window hooks subscribe to.
/// </summary>
public enum WindowEvent : uint
{
    /// <summary>
    /// EVENT_SYSTEM_FOREGROUND: the foreground window changed.
    /// </summary>
    SystemForeground = 0x0003,

    /// <summary>
    /// EVENT_OBJECT_LOCATIONCHANGE: an object moved or was resized.
    /// </summary>
    ObjectLocationChange = 0x800B,
}
