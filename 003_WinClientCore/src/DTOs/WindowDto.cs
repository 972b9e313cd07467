using System.Drawing;
using System.Runtime.InteropServices;

namespace WinClient.Core.DTOs;

/// <summary>
/// A top-level window of another application that can be shared. Title, icon, thread and process
/// are read when the window is listed; position, size, DPI and existence are read from the handle
/// on each access, so a tracked window always reports where it is now.
/// </summary>
public class WindowDto : DisplayDto
{
    public string Title { get; set; } = string.Empty;

    public Icon? Icon { get; set; }

    public uint ThreadId { get; set; }

    public int ProcessId { get; set; }

    public bool Exists => IsWindow(Handle);

    public Point Position => GetRect().Location;

    public Size Size => GetRect().Size;

    public DpiDto Dpi => GetDpiForWindow(Handle) is var dpi and > 0 ? new DpiDto((int)dpi, (int)dpi) : new DpiDto(96, 96);

    private Rectangle GetRect() =>
        GetWindowRect(Handle, out var rect) ? Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom) : default;

    [StructLayout(LayoutKind.Sequential)]
    private struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool IsWindow(nint hWnd);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool GetWindowRect(nint hWnd, out RECT lpRect);

    [DllImport("user32.dll")]
    private static extern uint GetDpiForWindow(nint hWnd);
}
