/*
 * Turns incoming video frames into images a view can draw. Three parallel pipelines, for the self,
 * main and presentation streams, each keep one pending-bitmap slot and a rendering flag. Callers
 * on any thread drop the newest frame into the slot, and a drain loop on the UI dispatcher queue
 * turns each pending bitmap into a SoftwareBitmapSource passed to the caller's callback.
 * RenderVideoFrameAsync is a separate path that draws straight onto a CanvasSwapChainPanel with
 * Win2D.
 */
using Microsoft.Graphics.Canvas.UI.Xaml;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Dispatching;
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Core.Contracts.Services;
using WinClient.Presentation.Utilities.Extensions;
using CommunityToolkit.WinUI;
using Windows.Graphics.Imaging;
using Microsoft.Graphics.Canvas;
using Microsoft.Graphics.Canvas.UI;

namespace WinClient.Presentation.Services
{
    public class StreamingService : IStreamingService
    {
        private readonly DispatcherQueue dispatcherQueue = DispatcherQueue.GetForCurrentThread();
        /// <summary>
        /// Each slot holds at most one frame waiting to be displayed. The matching flag is read and
        /// written only inside dispatcher callbacks on the UI thread, so it needs no locking.
        /// </summary>
        private SoftwareBitmap? selfBitmapFrameBuffer = null;
        private bool selfBitmapFrameRendering = false;
        private SoftwareBitmap? mainBitmapFrameBuffer = null;
        private bool mainBitmapFrameRendering = false;
        private SoftwareBitmap? presoBitmapFrameBuffer = null;
        private bool presoBitmapFrameRendering = false;

        public Task RenderSelfVideoFrameAsync(VideoFrame frame, Action<object> renderCallback)
        {
            SoftwareBitmap? bitmap = frame.ToSoftwareBitmap();
            // Swapping in the new bitmap and disposing the one it replaces drops frames that were
            // never picked up, so only the latest pending frame is ever shown.
            SoftwareBitmap? previousBitmap = Interlocked.Exchange(ref this.selfBitmapFrameBuffer, bitmap);
            previousBitmap?.Dispose();

            // The returned task completes when this callback ends. For a callback that finds a
            // loop already running, that happens immediately.
            return this.dispatcherQueue.EnqueueAsync(async () =>
            {
                // Only one drain loop runs per stream. While the loop awaits SetBitmapAsync, later
                // callbacks run, find the flag set and return at once, and the running loop takes
                // their frames. For example, if A is being converted when B and then C arrive, B
                // is disposed when C replaces it, and the loop shows C next.
                if (!this.selfBitmapFrameRendering)
                {
                    this.selfBitmapFrameRendering = true;

                    while ((bitmap = Interlocked.Exchange(ref this.selfBitmapFrameBuffer, null)) is not null)
                    {
                        SoftwareBitmapSource image = new();
                        await image.SetBitmapAsync(bitmap);
                        renderCallback(image);

                        bitmap.Dispose();
                        image = null;
                    }

                    this.selfBitmapFrameRendering = false;
                }
            });
        }

        public Task RenderMainVideoFrameAsync(VideoFrame frame, Action<object> renderCallback)
        {
            SoftwareBitmap? bitmap = frame.ToSoftwareBitmap();
            SoftwareBitmap? previousBitmap = Interlocked.Exchange(ref this.mainBitmapFrameBuffer, bitmap);
            previousBitmap?.Dispose();

            return this.dispatcherQueue.EnqueueAsync(async () =>
            {
                if (!this.mainBitmapFrameRendering)
                {
                    this.mainBitmapFrameRendering = true;

                    while ((bitmap = Interlocked.Exchange(ref this.mainBitmapFrameBuffer, null)) is not null)
                    {
                        SoftwareBitmapSource image = new();
                        await image.SetBitmapAsync(bitmap);
                        renderCallback(image);

                        bitmap.Dispose();
                        image = null;
                    }

                    this.mainBitmapFrameRendering = false;
                }
            });
        }

        public Task RenderPresoVideoFrameAsync(VideoFrame frame, Action<object> renderCallback)
        {
            SoftwareBitmap? bitmap = frame.ToSoftwareBitmap();
            SoftwareBitmap? previousBitmap = Interlocked.Exchange(ref this.presoBitmapFrameBuffer, bitmap);
            previousBitmap?.Dispose();

            return this.dispatcherQueue.EnqueueAsync(async () =>
            {
                if (!this.presoBitmapFrameRendering)
                {
                    this.presoBitmapFrameRendering = true;

                    while ((bitmap = Interlocked.Exchange(ref this.presoBitmapFrameBuffer, null)) is not null)
                    {
                        SoftwareBitmapSource image = new();
                        await image.SetBitmapAsync(bitmap);
                        renderCallback(image);

                        bitmap.Dispose();
                        image = null;
                    }

                    this.presoBitmapFrameRendering = false;
                }
            });
        }

        // Alternative render mode using a CanvasSwapChainPanel instead of Xaml.Image.
        public async Task RenderVideoFrameAsync(VideoFrame frame, object renderSurface, bool resizeRequested)
        {
            // The cast sits outside the try, so a surface that is not a CanvasSwapChainPanel
            // throws InvalidCastException to the caller.
            var renderPanel = (CanvasSwapChainPanel)renderSurface;

            try
            {
                if (resizeRequested)
                {
                    // Resizing reads the panel's actual size, so it runs on the UI thread and is
                    // awaited before anything is drawn into the buffers.
                    await this.dispatcherQueue.EnqueueAsync(() =>
                    {
                        renderPanel.SwapChain.ResizeBuffers((float)renderPanel.ActualWidth, (float)renderPanel.ActualHeight);
                    }).ConfigureAwait(false);
                }

                int width = frame.Resolution.Width;
                int height = frame.Resolution.Height;

                // Acquire the next back-buffer as a D2D1 target
                using CanvasDrawingSession ds = renderPanel.SwapChain.CreateDrawingSession(Microsoft.UI.Colors.Transparent);
                using CanvasBitmap bitmap = CanvasBitmap.CreateFromBytes(ds, frame.Data, width, height, global::Windows.Graphics.DirectX.DirectXPixelFormat.B8G8R8A8UIntNormalized);

                // Draw the video frame onto the swap chain back-buffer — stretched to fill the panel
                ds.DrawImage(bitmap, new global::Windows.Foundation.Rect(0, 0, renderPanel.SwapChain.Size.Width, renderPanel.SwapChain.Size.Height));

                // Flip the back-buffer to the front
                renderPanel.SwapChain.Present();
            }
            catch (Exception ex) when (renderPanel.SwapChain.Device.IsDeviceLost(ex.HResult))
            {
                // Only device-lost errors are caught here. Raising DeviceLost lets Win2D listeners
                // recreate their resources, while any other exception propagates.
                renderPanel.SwapChain.Device.RaiseDeviceLost();
            }
        }
    }
}
