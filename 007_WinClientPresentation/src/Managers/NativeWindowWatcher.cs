using System.Runtime.InteropServices;
using Windows.Foundation;
using WinClient.Core.Contracts;
using WinClient.Core.DTOs;
using WinClient.Core.Helpers;
using WinClient.Core.Hooks;

namespace WinClient.Presentation.Managers;

/// <inheritdoc cref="INativeWindowWatcher"/>
public class NativeWindowWatcher : INativeWindowWatcher, IDisposable
{
    private WindowEventHook hook;
    private WindowDto? watchedWindow;
    private bool isMouseOver;

    /// <summary>
    /// Initializes a new instance of the <see cref="NativeWindowWatcher"/> class.
    /// </summary>
    public NativeWindowWatcher()
    {
        Initialize();
    }

    /// <inheritdoc/>
    public event MouseEnterEventHandler? MouseEnter;

    /// <inheritdoc/>
    public event MouseLeaveEventHandler? MouseLeave;

    /// <inheritdoc/>
    public void WatchWindow(WindowDto window)
    {
        this.watchedWindow = window;
        // The cursor starts out treated as inside, so the first event with the cursor outside
        // raises MouseLeave, and no MouseEnter fires at the start.
        this.isMouseOver = true;

        // This is a global hook: any window's location change, not only the watched one's,
        // triggers a cursor check.
        hook.TryHookGlobal();
    }

    /// <inheritdoc/>
    public void Unwatch()
    {
        // watchedWindow and isMouseOver are kept, so a later WatchWindow overwrites both.
        hook.TryUnhook();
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
        this.hook = new(WindowEvent.ObjectLocationChange);
        this.hook.EventReceived += OnEventReceived;
    }

    /// <summary>
    /// Occurs when a native window event has occurred for the specified window event hook.
    /// </summary>
    /// <param name="sender">The object that was used to generate the event.</param>
    /// <param name="e">The event data.</param>
    private void OnEventReceived(object? sender, WinEventHookEventArgs e)
    {
        // Events are used only as a tick to sample the cursor; the window in the event arguments
        // is ignored.
        var cursorPos = new NativeMethods.POINT();
        if (NativeHelper.Execute(() => NativeMethods.GetCursorPos(out cursorPos)))
        {
            // The rectangle comes from the DTO's stored Position and Size. For example, a window
            // at (100, 50) sized 800x600 covers x 100–900 and y 50–650.
            var windowRect = new Rect(
                this.watchedWindow!.Position.X,
                this.watchedWindow.Position.Y,
                this.watchedWindow.Size.Width,
                this.watchedWindow.Size.Height);

            // Only a change of state raises an event, so repeated events with the cursor staying
            // on the same side are silent.
            if (windowRect.Contains(new Point(cursorPos.X, cursorPos.Y)) != this.isMouseOver)
            {
                this.isMouseOver = !this.isMouseOver;
                if (this.isMouseOver)
                {
                    this.MouseEnter?.Invoke(this.watchedWindow);
                    // Each transition raises exactly one event.
                    return;
                }

                this.MouseLeave?.Invoke(this.watchedWindow);
            }
        }
    }

    /// <summary>
    /// places native methods within a private class to prevent xml documentation errors.
    /// </summary>
    /// <seealso href="https://www.pinvoke.net/default.aspx"/>
    private static class NativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "GetCursorPos", CharSet = CharSet.Ansi, SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetCursorPos(out POINT lpPoint);

        internal struct POINT
        {
            public int X;
            public int Y;
        }
    }
}
