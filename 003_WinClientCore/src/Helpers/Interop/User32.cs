using System.Runtime.InteropServices;

namespace WinClient.Core.Helpers.Interop;

/// <summary>
/// user32.dll calls that are made before (or without) any UI framework window.
/// </summary>
public static class User32
{
    private const uint MB_OK = 0x00000000;
    private const uint MB_ICONERROR = 0x00000010;

    /// <summary>
    /// Shows a blocking native error message box with an OK button.
    /// </summary>
    public static void MessageBox(string title, string message) =>
        MessageBoxW(nint.Zero, message, title, MB_OK | MB_ICONERROR);

    [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern int MessageBoxW(nint hWnd, string text, string caption, uint type);
}
