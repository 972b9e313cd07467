/*
 * Builds Windows Graphics Capture items for a window handle or a monitor handle through the COM
 * interop factory obtained from GraphicsCaptureItem. It returns them as plain objects so callers
 * need no capture types, and any failure yields null.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Windows.Graphics.Capture;

using WinClient.Core.Contracts.Services;

namespace WinClient.Presentation.Services;

public class DisplayService : IDisplayService
{
    private static readonly Guid GraphicsCaptureItemGuid = new Guid("79C3F95B-31F7-4EC2-A464-632EF5D30760");

    public object? CreateItemForWindow(IntPtr hwnd)
    {
        try
        {
            var interop = GraphicsCaptureItem.As<IGraphicsCaptureItemInterop>();
            var guid = GraphicsCaptureItemGuid;
            // The factory returns a raw COM pointer for the interface named by the guid; FromAbi
            // wraps it, and the reference held by the pointer is then released.
            var pointer = interop.CreateForWindow(hwnd, ref guid);
            var item = GraphicsCaptureItem.FromAbi(pointer);
            Marshal.Release(pointer);
            return item;
        }
        catch { }
        return default;
    }

    public object? CreateItemForMonitor(IntPtr hmon)
    {
        try
        {
            var interop = GraphicsCaptureItem.As<IGraphicsCaptureItemInterop>();
            var guid = GraphicsCaptureItemGuid;
            var pointer = interop.CreateForMonitor(hmon, ref guid);
            var item = GraphicsCaptureItem.FromAbi(pointer);
            Marshal.Release(pointer);
            return item;
        }
        catch { }
        return default;
    }
    [ComImport]
    [Guid("3628E81B-3CAC-4C60-B7F4-23CE0E0C3356")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    private interface IGraphicsCaptureItemInterop
    {
        IntPtr CreateForWindow([In] IntPtr window, [In] ref Guid iid);

        IntPtr CreateForMonitor([In] IntPtr monitor, [In] ref Guid iid);
    }
}
