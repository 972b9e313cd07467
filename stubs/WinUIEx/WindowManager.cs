// Stand-in for WinUIEx.WindowManager (WinUIEx), which no registry here serves. Subclasses a window's
// procedure and reports each message it receives; a handled message does not reach the window.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.UI.Xaml;
using WinUIEx.Messaging;

namespace WinUIEx;

public sealed class WindowManager
{
    private static readonly ConditionalWeakTable<Window, WindowManager> managers = new();
    private static nuint nextId;

    // Kept in a field so the delegate handed to native code is not collected.
    private readonly SubclassProc procedure;

    private WindowManager(Window window)
    {
        var hwnd = window.GetWindowHandle();
        procedure = OnWindowProcedure;
        NativeMethods.SetWindowSubclass(hwnd, procedure, ++nextId, 0);
    }

    /// <summary>Raised for every message the window receives, before the window handles it.</summary>
    public event EventHandler<WindowMessageEventArgs>? WindowMessageReceived;

    /// <summary>The manager of the window, created on first use.</summary>
    public static WindowManager Get(Window window) => managers.GetValue(window, w => new WindowManager(w));

    private nint OnWindowProcedure(IntPtr hWnd, uint uMsg, nuint wParam, nint lParam, nuint uIdSubclass, nuint dwRefData)
    {
        const uint WM_NCDESTROY = 0x0082;
        if (uMsg == WM_NCDESTROY)
        {
            // The window is going away: its procedure is handed back.
            NativeMethods.RemoveWindowSubclass(hWnd, procedure, uIdSubclass);
            return NativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
        }

        var args = new WindowMessageEventArgs(uMsg);
        WindowMessageReceived?.Invoke(this, args);
        return args.Handled ? 0 : NativeMethods.DefSubclassProc(hWnd, uMsg, wParam, lParam);
    }

    private delegate nint SubclassProc(IntPtr hWnd, uint uMsg, nuint wParam, nint lParam, nuint uIdSubclass, nuint dwRefData);

    private static class NativeMethods
    {
        [DllImport("comctl32.dll")]
        internal static extern bool SetWindowSubclass(IntPtr hWnd, SubclassProc pfnSubclass, nuint uIdSubclass, nuint dwRefData);

        [DllImport("comctl32.dll")]
        internal static extern bool RemoveWindowSubclass(IntPtr hWnd, SubclassProc pfnSubclass, nuint uIdSubclass);

        [DllImport("comctl32.dll")]
        internal static extern nint DefSubclassProc(IntPtr hWnd, uint uMsg, nuint wParam, nint lParam);
    }
}
