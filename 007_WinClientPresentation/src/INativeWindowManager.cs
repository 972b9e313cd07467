/*
 * Declares a manager that follows one native window through a window-event hook and raises events
 * carrying the window handle with either a WindowDto or a WindowEvent.
 */
using WinClient.Core.DTOs;
using WinClient.Core.Hooks;

namespace WinClient.Presentation;

public delegate void LocationChangedEventHandler(IntPtr hwnd, WindowDto window);
public delegate void EventReceivedEventHandler(IntPtr hwnd, WindowEvent eventType);

public interface INativeWindowManager
{
    event LocationChangedEventHandler LocationChanged;
    event EventReceivedEventHandler EventReceived;

    WindowEventHook Hook { get; }

    void TrackWindow(WindowDto window);
    /// <summary>
    /// Takes no argument, so it applies to whatever window TrackWindow last registered.
    /// </summary>
    void Untrack();
}
