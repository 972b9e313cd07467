using CommunityToolkit.WinUI;
using Microsoft.UI.Dispatching;
using WinClient.Core.Contracts;
using WinClient.Core.DTOs;
using WinClient.Core.Hooks;
using WinClient.Presentation.Utilities.Extensions;

namespace WinClient.Presentation.Managers;

/// <inheritdoc cref="INativeWindowTracker"/>
public class NativeWindowTracker : INativeWindowTracker, IDisposable
{
    private WindowEventHook hook;
    private WindowDto? trackedWindow;

    /// <summary>
    /// Initializes a new instance of the <see cref="NativeWindowTracker"/> class.
    /// </summary>
    public NativeWindowTracker()
    {
        Initialize();
    }

    /// <inheritdoc/>
    public event LocationChangedEventHandler? LocationChanged;

    /// <inheritdoc/>
    public event EventReceivedEventHandler? EventReceived;

    /// <inheritdoc/>
    public void TrackWindow(WindowDto window)
    {
        // A window tracked before without Untrack is released from topmost first.
        if (this.trackedWindow?.Exists == true)
        {
            this.trackedWindow.SetAlwaysOnTop(false);
        }

        // The window is stored before the hook is attached, because OnEventReceived dereferences
        // trackedWindow without a null check.
        this.trackedWindow = window;
        this.trackedWindow.EnsureVisible();
        this.trackedWindow.SetAlwaysOnTop(true);
        // The hook is limited to the target window's thread; SystemForeground and
        // ObjectLocationChange events from other threads are not received.
        hook.TryHookToThread(window.ThreadId);
    }

    /// <inheritdoc/>
    /// <remarks>
    /// The window may already be closed by the time this method is called,
    /// so a check against its existence is performed first.
    /// </remarks>
    public void Untrack()
    {
        // Unhooking comes first so that no events arrive while the topmost flag is cleared.
        hook.TryUnhook();
        // trackedWindow is never reset, so after Untrack it still points at the last window.
        if (this.trackedWindow?.Exists == true)
        {
            this.trackedWindow.SetAlwaysOnTop(false);
        }
    }

    /// <inheritdoc/>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Dispose method to clean up any internal resources.
    /// </summary>
    /// <param name="disposing">Whether or not the method is being called from Dispose().</param>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.hook.Dispose();
        }
    }

    /// <summary>
    /// Performs the necessary initialization steps.
    /// </summary>
    private void Initialize()
    {
        // Register for these specific window events
        this.hook = new(WindowEvent.SystemForeground, WindowEvent.ObjectLocationChange);
        // The handler is attached once for the life of the tracker; TrackWindow and Untrack only
        // hook and unhook.
        this.hook.EventReceived += OnEventReceived;
    }

    /// <summary>
    /// Occurs when a native window event has occurred for the specified window.
    /// </summary>
    /// <param name="sender">The object that was used to generate the event.</param>
    /// <param name="e">The event data.</param>
    private void OnEventReceived(object? sender, WinEventHookEventArgs e)
    {
        // Events for other handles on the same thread are dropped, because the hook cannot filter
        // them by window.
        if (e.WindowHandle == this.trackedWindow!.Handle)
        {
            if (e.EventType == WindowEvent.ObjectLocationChange)
            {
                // Only location changes raise LocationChanged; EventReceived fires for both hooked
                // event types.
                this.LocationChanged?.Invoke(e.WindowHandle, this.trackedWindow);
            }

            this.EventReceived?.Invoke(e.WindowHandle, e.EventType);
        }
    }
}
