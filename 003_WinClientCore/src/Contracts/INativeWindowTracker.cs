using WinClient.Core.DTOs;
using WinClient.Core.Hooks;

namespace WinClient.Core.Contracts;

public delegate void LocationChangedEventHandler(nint hwnd, WindowDto window);

public delegate void EventReceivedEventHandler(nint hwnd, WindowEvent eventType);

/// <summary>
/// Follows one window of another application (the shared one): keeps it on top and reports its
/// moves and foreground changes.
/// </summary>
public interface INativeWindowTracker
{
    event LocationChangedEventHandler? LocationChanged;

    event EventReceivedEventHandler? EventReceived;

    void TrackWindow(WindowDto window);

    /// <summary>
    /// Ends whatever tracking TrackWindow started.
    /// </summary>
    void Untrack();
}
