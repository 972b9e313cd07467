using Microsoft.Graphics.Canvas;
using Microsoft.UI.Composition;
using Windows.Graphics.Capture;
using Windows.Graphics.DirectX;

namespace WinClient.Presentation.Utilities.Graphics;

/// <summary>
/// Takes one picture of a monitor or window: a capture session on the shared Win2D device whose
/// first frame becomes the bitmap. Disposing ends the session.
/// </summary>
public sealed class DisplayCaptureShot : IDisposable
{
    private readonly CanvasDevice device = CanvasDevice.GetSharedDevice();
    private Direct3D11CaptureFramePool? framePool;
    private GraphicsCaptureSession? session;

    /// <summary>
    /// The compositor of the window that shows the shot; the capture itself needs only the device.
    /// </summary>
    public DisplayCaptureShot(Compositor compositor)
    {
    }

    public async Task<CanvasBitmap> TakeCaptureAsync(GraphicsCaptureItem item)
    {
        TaskCompletionSource<CanvasBitmap> arrived = new(TaskCreationOptions.RunContinuationsAsynchronously);

        framePool = Direct3D11CaptureFramePool.CreateFreeThreaded(device, DirectXPixelFormat.B8G8R8A8UIntNormalized, 1, item.Size);
        framePool.FrameArrived += (pool, _) =>
        {
            using Direct3D11CaptureFrame frame = pool.TryGetNextFrame();
            try
            {
                arrived.TrySetResult(CanvasBitmap.CreateFromDirect3D11Surface(device, frame.Surface));
            }
            catch (Exception exception)
            {
                arrived.TrySetException(exception);
            }
        };

        session = framePool.CreateCaptureSession(item);
        session.StartCapture();

        return await arrived.Task.ConfigureAwait(false);
    }

    public void Dispose()
    {
        session?.Dispose();
        framePool?.Dispose();
    }
}
