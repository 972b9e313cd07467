using WinClient.Core.DTOs;

namespace WinClient.Core.Contracts;

public delegate void MouseEnterEventHandler(WindowDto window);

public delegate void MouseLeaveEventHandler(WindowDto window);

/// <summary>
/// Reports the mouse cursor entering and leaving one window of another application.
/// </summary>
public interface INativeWindowWatcher
{
    event MouseEnterEventHandler? MouseEnter;

    event MouseLeaveEventHandler? MouseLeave;

    void WatchWindow(WindowDto window);

    void Unwatch();
}
