/*
 * Pins one external window on top and relays system events for it. The constructor creates a
 * single hook for foreground and location-change events, which TrackWindow points at the tracked
 * window's thread and Untrack detaches. Tracking a new window first drops the previous window's
 * topmost state. Hook callbacks are filtered by the tracked window's handle before being
 * re-raised.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using WinClient.Core.DTOs;
using WinClient.Core.Entities;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Core.Hooks;

namespace WinClient.Presentation;

public class NativeWindowManager : INativeWindowManager
{
    private WindowEventHook  hook;
    private WindowDto        trackedWindow;
    
    public event LocationChangedEventHandler LocationChanged;
    public event EventReceivedEventHandler   EventReceived;

    public NativeWindowManager()
    {
        Initialize();
    }

    public WindowEventHook Hook => hook;

    public void TrackWindow(WindowDto window)
    {
        // The null-conditional skips the unpin on the first call, and a window that no longer
        // exists is not touched.
        if (trackedWindow?.Exists ?? false)
            trackedWindow.SetAlwaysOnTop(false);
        trackedWindow = window;
        trackedWindow.EnsureVisible();
        trackedWindow.SetAlwaysOnTop(true);
        hook.TryHookToThread(window.ThreadId);
    }

    public void Untrack()
    {
        hook.TryUnhook();
        if (trackedWindow?.Exists ?? false)
            trackedWindow.SetAlwaysOnTop(false);
    }

    private void Initialize()
    {
        hook = new WindowEventHook(WindowEvent.EVENT_SYSTEM_FOREGROUND, WindowEvent.EVENT_OBJECT_LOCATIONCHANGE);
        hook.EventReceived += OnEventReceived;
    }

    private void OnEventReceived(object sender, WinEventHookEventArgs e)
    {
        // Other windows on the hooked thread are ignored; a location change raises LocationChanged
        // before the general EventReceived.
        if (e.WindowHandle == trackedWindow.Handle)
        {
            if (e.EventType == WindowEvent.EVENT_OBJECT_LOCATIONCHANGE)
                LocationChanged(e.WindowHandle, trackedWindow);

            EventReceived(e.WindowHandle, e.EventType);
        }
    }

}
