using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using WinClient.Core.DTOs;
using WinClient.Core.Helpers;
using WinClient.Presentation.Utilities.Helpers;
using WinRT.Interop;
using WinUIEx;

namespace WinClient.Presentation.Utilities.Extensions;

public static class WindowExtensions
{
    private static class NativeMethods
    {
        // Window long handles
        internal const int GWL_EXSTYLE = -20;

        // Extended window styles
        internal const int WS_EX_TRANSPARENT = 0x00000020;
        internal const int WS_EX_LAYERED = 0x00080000;

        internal const uint SWP_NOMOVE = 0x0002;
        internal const uint SWP_NOSIZE = 0x0001;

        // Screenshot protection
        internal const uint WDA_NONE = 0x00000000;
        /// <summary>
        /// Windows versions that lack this flag reject it, and that failure is passed to
        /// NativeHelper.
        /// </summary>
        internal const uint WDA_EXCLUDEFROMCAPTURE = 0x00000011;

        /// <summary>
        /// Special insert-after handles for SetWindowPos that move a window into or out of the
        /// topmost band.
        /// </summary>
        internal readonly static IntPtr HWND_TOPMOST = new IntPtr(-1);
        internal readonly static IntPtr HWND_NOTOPMOST = new IntPtr(-2);

        // Window relations
        internal const int GWLP_HWNDPARENT = -8;

        internal const int SW_RESTORE = 9;

            

        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtr", SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        internal static extern IntPtr GetWindowLongPtr64(IntPtr hWnd, int nIndex);


        [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        internal static extern int GetWindowLong(IntPtr hwnd, int index);


        [DllImport("user32.dll", EntryPoint = "SetWindowLong", SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        internal static extern int SetWindowLong(IntPtr hwnd, int index, int newStyle);


        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr", SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        internal static extern IntPtr SetWindowLongPtr(IntPtr hWnd, int nIndex, IntPtr dwNewLong);


        [DllImport("user32.dll", EntryPoint = "SetWindowPos", SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll", EntryPoint = "SetWindowDisplayAffinity", SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        internal static extern uint SetWindowDisplayAffinity(IntPtr hwnd, uint dwAffinity);


        [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute", SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        internal static extern int DwmSetWindowAttribute(IntPtr hwnd, DWMWINDOWATTRIBUTE dwAttribute, ref uint pvAttribute, uint cbAttribute);


        [DllImport("user32.dll", EntryPoint = "IsIconic", SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        internal static extern bool IsIconic(
            IntPtr hWnd);

        [DllImport("user32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);


        [Flags]
        public enum DWMWINDOWATTRIBUTE : uint
        {
            DWMWA_NCRENDERING_ENABLED = 0,      // [get] Is non-client rendering enabled/disabled
            DWMWA_NCRENDERING_POLICY,           // [set] Non-client rendering policy
            DWMWA_TRANSITIONS_FORCEDISABLED,    // [set] Potentially enable/forcibly disable transitions
            DWMWA_ALLOW_NCPAINT,                // [set] Allow contents rendered in the non-client area to be visible on the DWM-drawn frame.
            DWMWA_CAPTION_BUTTON_BOUNDS,        // [get] Bounds of the caption button area in window-relative space.
            DWMWA_NONCLIENT_RTL_LAYOUT,         // [set] Is non-client content RTL mirrored
            DWMWA_FORCE_ICONIC_REPRESENTATION,  // [set] Force this window to display iconic thumbnails.
            DWMWA_FLIP3D_POLICY,                // [set] Designates how Flip3D will treat the window.
            DWMWA_EXTENDED_FRAME_BOUNDS,        // [get] Gets the extended frame bounds rectangle in screen space
            DWMWA_HAS_ICONIC_BITMAP,            // [set] Indicates an available bitmap when there is no better thumbnail representation.
            DWMWA_DISALLOW_PEEK,                // [set] Don't invoke Peek on the window.
            DWMWA_EXCLUDED_FROM_PEEK,           // [set] LivePreview exclusion information
            DWMWA_CLOAK,                        // [set] Cloak or uncloak the window
            DWMWA_CLOAKED,                      // [get] Gets the cloaked state of the window
            DWMWA_FREEZE_REPRESENTATION,        // [set] Force this window to freeze the thumbnail without live update
            DWMWA_PASSIVE_UPDATE_MODE,          // [set] Updates the window only when desktop composition is engaged and the specified interval elapses.
            DWMWA_USE_HOSTBACKDROPBRUSH,        // [set] Allows the use of host backdrop brushes for the window.
            DWMWA_USE_IMMERSIVE_DARK_MODE = 20, // [set] Use Immersive Dark Mode.
            DWMWA_WINDOW_CORNER_PREFERENCE = 33,// [set] Specifies the preferred rounding for a window's corners.
            DWMWA_BORDER_COLOR,                 // [set] Specifies the color of the window's border. This property accepts and returns colorref values.
            DWMWA_CAPTION_COLOR,                // [set] Specifies the color of the window's caption area.
            DWMWA_TEXT_COLOR,                   // [set] Specifies the color of the window's caption text.
            DWMWA_VISIBLE_FRAME_BORDER_THICKNESS, // Specifies the thickness of an extended frame around the perimeter of a window that has a caption. If the DWM_WINDOW_CORNER_PREFERENCE is DWMWCP_ROUND, the actual thickness of the extended frame may be rounded up.
            DWMWA_SYSTEMBACKDROP_TYPE,          // [set] Specifies the types of system-drawn backdrop material of a window.
            DWMWA_LAST
        }

        public enum DWM_WINDOW_CORNER_PREFERENCE
        {
            DWMWCP_DEFAULT = 0,
            DWMWCP_DONOTROUND = 1,
            DWMWCP_ROUND = 2,
            DWMWCP_ROUNDSMALL = 3
        }
    }

    public static MonitorDto GetMonitor(this Window window)
    {
        var windowArea = DisplayArea.GetFromWindowId(window.AppWindow.Id, DisplayAreaFallback.Primary);
        // First throws if no enumerated monitor matches the display id. Primary is the fallback
        // when the window is on no display.
        return DisplayEnumerationHelper.GetMonitors().First(m => m.Handle == (long)windowArea.DisplayId.Value);
    }
    /// <summary>
    /// Layered plus transparent lets mouse input pass through to windows underneath. Existing
    /// extended styles are kept by OR-ing them in.
    /// </summary>
    public static void MakeTransparent(this Window window)
    {
        var hwnd = window.GetWindowHandle();

        // The 32-bit GetWindowLong is enough here, since extended styles fit in 32 bits.
        var extendedStyle = NativeHelper.Execute(() => NativeMethods.GetWindowLong(hwnd, NativeMethods.GWL_EXSTYLE));
        NativeHelper.Execute(() => NativeMethods.SetWindowLong(hwnd, NativeMethods.GWL_EXSTYLE, extendedStyle | NativeMethods.WS_EX_LAYERED | NativeMethods.WS_EX_TRANSPARENT));
    }
    public static void ExcludeFromCapture(this Window window, bool exclude)
    {
        var affinity = exclude ?
            NativeMethods.WDA_EXCLUDEFROMCAPTURE : // Hide window from screenshot
            NativeMethods.WDA_NONE; // Visible in screenshot

        var hwnd = window.GetWindowHandle();

        NativeHelper.Execute(() => NativeMethods.SetWindowDisplayAffinity(hwnd, affinity));
    }
    public static void SetBorderAndTitleBar(this Window window, bool hasBorder, bool hasTitleBar)
    {
        var presenter = window.AppWindow.Presenter as OverlappedPresenter;
        presenter.SetBorderAndTitleBar(hasBorder, hasTitleBar);
    }
    /// <summary>
    /// This only turns off corner rounding through DWM; the border and title bar are left as they
    /// are.
    /// </summary>
    public static void MakeBorderless(this Window window)
    {
        unsafe
        {
            var attribute = NativeMethods.DWMWINDOWATTRIBUTE.DWMWA_WINDOW_CORNER_PREFERENCE;
            uint preference = (uint)NativeMethods.DWM_WINDOW_CORNER_PREFERENCE.DWMWCP_DONOTROUND;

            var hwnd = window.GetWindowHandle();
            NativeHelper.Execute(() => NativeMethods.DwmSetWindowAttribute(hwnd, attribute, ref preference, sizeof(uint)));
        }
    }
    public static void MakeBorderfull(this Window window)
    {
        unsafe
        {
            var attribute = NativeMethods.DWMWINDOWATTRIBUTE.DWMWA_WINDOW_CORNER_PREFERENCE;
            uint preference = (uint)NativeMethods.DWM_WINDOW_CORNER_PREFERENCE.DWMWCP_ROUND;

            var hwnd = window.GetWindowHandle();
            NativeHelper.Execute(() => NativeMethods.DwmSetWindowAttribute(hwnd, attribute, ref preference, sizeof(uint)));
        }
    }
    /// <summary>
    /// NOMOVE and NOSIZE make the zero position and size arguments ignored, so only the z-order
    /// changes.
    /// </summary>
    public static void SetAlwaysOnTop(this WindowDto window, bool alwaysOnTop)
    {
        var insertAfter = alwaysOnTop ?
            NativeMethods.HWND_TOPMOST :
            NativeMethods.HWND_NOTOPMOST;

        NativeHelper.TryExecute(() => NativeMethods.SetWindowPos(window.Handle, insertAfter, 0, 0, 0, 0, NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOSIZE));
    }
    /// <summary>
    /// The other window is placed directly below this one in the z-order, which leaves this window
    /// on top of it.
    /// </summary>
    public static void MoveOnTopOf(this Window window, IntPtr otherWindowHwnd)
    {
        var hwnd = window.GetWindowHandle();
        NativeHelper.TryExecute(() => NativeMethods.SetWindowPos(otherWindowHwnd, hwnd, 0, 0, 0, 0, NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOSIZE));
    }
    /// <summary>
    /// Setting GWLP_HWNDPARENT sets the owner, not a parent; the owned window stays above its owner
    /// and is minimized with it.
    /// </summary>
    public static void SetOwner(this Window window, IntPtr ownerHwnd)
    {
        IntPtr childWindowHwnd = window.GetWindowHandle();

        NativeHelper.TryExecute(() => NativeMethods.SetWindowLongPtr(childWindowHwnd, NativeMethods.GWLP_HWNDPARENT, ownerHwnd));
    }
    /// <summary>
    /// GetWindowLongPtr is the 64-bit entry point, so this call relies on a 64-bit process.
    /// </summary>
    public static nint? GetOwner(this Window window)
    {
        IntPtr childWindowHwnd = window.GetWindowHandle();
        return NativeHelper.TryExecute(() => NativeMethods.GetWindowLongPtr64(childWindowHwnd, NativeMethods.GWLP_HWNDPARENT));
    }
    /// <summary>
    /// The owner must be set before the modal presenter is applied, because a modal dialog
    /// presenter needs an owned window.
    /// </summary>
    public static void ActivateModal(this Window window, Window owner)
    {
        var overlapped = OverlappedPresenter.CreateForDialog();

        window.SetOwner(owner.GetWindowHandle());

        overlapped.IsModal = true;
        window.AppWindow.SetPresenter(overlapped);
        window.AppWindow.Show();
    }
    public static void ActivateFull(this WindowEx window)
    {
        window.Activate();
        window.Show();
        window.BringToFront();
    }
    /// <summary>
    /// Returns true when the window is not minimized; otherwise returns ShowWindow's result, which
    /// reports the window's previous visibility, not whether the restore succeeded.
    /// </summary>
    public static bool EnsureVisible(this WindowDto window)
    {
        var isMinimized = NativeHelper.Execute(() => NativeMethods.IsIconic(window.Handle));
        if (isMinimized)
            return NativeHelper.Execute(() => NativeMethods.ShowWindow(window.Handle, NativeMethods.SW_RESTORE));

        return true;
    }
    public static WindowDto ToWindow(this Window window)
    {
        var hwnd = window.GetWindowHandle();
        return WindowEnumerationHelper.GetWindow(hwnd);
    }
    /// <summary>
    /// The window is first moved onto the target monitor, so centering uses that monitor rather
    /// than the one it was on.
    /// </summary>
    public static void CenterOnScreen(this Window window, MonitorDto monitor)
    {
        window.Move(monitor.WorkArea.X, monitor.WorkArea.Y);
        window.CenterOnScreen();
    }
    public static void ResizeToContent(this WindowEx window, int desiredPadding)
    {
        // Measuring with unlimited space gives the content's natural size. Only the width is set,
        // with the padding added once; e.g. 300 + 20 gives 320.
        window.Content.Measure(new(double.PositiveInfinity, double.PositiveInfinity));
        window.Width = window.Content.DesiredSize.Width + desiredPadding;
    }
}
