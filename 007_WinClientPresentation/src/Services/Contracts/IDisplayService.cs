using Windows.Graphics.Capture;
using WinClient.Core.DTOs;

namespace WinClient.Presentation.Services.Contracts;

/// <summary>
/// Declares a service that turns a window handle or a monitor handle into a GraphicsCaptureItem for
/// screen capture.
/// </summary>
public interface IDisplayService
{
    GraphicsCaptureItem CreateItemForWindow(IntPtr hwnd);
    GraphicsCaptureItem CreateItemForMonitor(IntPtr hmon);
}
