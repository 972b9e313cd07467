using System.Runtime.InteropServices;

namespace WinClient.Core.Hooks;

/// <summary>
/// Arguments of one WinEvent received by a <see cref="WindowEventHook"/>.
/// </summary>
public class WinEventHookEventArgs(WindowEvent eventType, nint windowHandle) : EventArgs
{
    public WindowEvent EventType { get; } = eventType;

    public nint WindowHandle { get; } = windowHandle;
}

/// <summary>
/// Out-of-context WinEvent hook (SetWinEventHook) for a fixed set of events, either for the threads
/// of one window or for the whole desktop. Events arrive on the thread that hooked, which must pump
/// messages (the UI thread).
/// </summary>
public sealed class WindowEventHook : IDisposable
{
    private readonly WindowEvent[] events;
    // Kept in a field so the delegate handed to native code is not collected while hooked.
    private readonly WinEventProc callback;
    private readonly List<nint> hooks = [];

    public WindowEventHook(params WindowEvent[] events)
    {
        this.events = events;
        callback = OnWinEvent;
    }

    public event EventHandler<WinEventHookEventArgs>? EventReceived;

    /// <summary>
    /// Hooks the events raised by the given thread only; a previous hook is removed first.
    /// </summary>
    public bool TryHookToThread(uint threadId) => TryHook(threadId);

    /// <summary>
    /// Hooks the events of every process and thread; a previous hook is removed first.
    /// </summary>
    public bool TryHookGlobal() => TryHook(0);

    public bool TryUnhook()
    {
        var unhooked = true;
        foreach (var hook in hooks)
        {
            unhooked &= UnhookWinEvent(hook);
        }

        hooks.Clear();
        return unhooked;
    }

    public void Dispose() => TryUnhook();

    private bool TryHook(uint threadId)
    {
        TryUnhook();
        try
        {
            foreach (var windowEvent in events)
            {
                var hook = SetWinEventHook(windowEvent, windowEvent, nint.Zero, callback, 0, threadId, WinEventHookFlags.WINEVENT_OUTOFCONTEXT);
                if (hook == nint.Zero)
                {
                    TryUnhook();
                    return false;
                }

                hooks.Add(hook);
            }

            return true;
        }
        catch (Exception e) when (e is DllNotFoundException or EntryPointNotFoundException)
        {
            // No user32 (not Windows): nothing can be hooked.
            return false;
        }
    }

    private void OnWinEvent(nint hWinEventHook, WindowEvent eventType, nint hwnd, AccessibleObjectID idObject, int idChild, uint dwEventThread, uint dwmsEventTime)
    {
        EventReceived?.Invoke(this, new WinEventHookEventArgs(eventType, hwnd));
    }

    [DllImport("user32.dll")]
    private static extern nint SetWinEventHook(WindowEvent eventMin, WindowEvent eventMax, nint hmodWinEventProc, WinEventProc lpfnWinEventProc, uint idProcess, uint idThread, WinEventHookFlags dwFlags);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool UnhookWinEvent(nint hWinEventHook);
}
