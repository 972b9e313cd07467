/*
 * Declares video frame rendering. Three methods produce a SoftwareBitmapSource and hand it to a
 * callback, one each for the self, main and Preso streams. The fourth draws directly onto a Win2D
 * swap chain panel.
 */
using Microsoft.UI.Xaml.Media.Imaging;
using Quabelix.PulseSharp.Api.Domain;
using System.Threading.Tasks;
using Microsoft.Graphics.Canvas.UI.Xaml;
using System;

namespace WinClient.Presentation.Services.Contracts;

public interface IStreamingService
{
    Task RenderSelfVideoFrameAsync(VideoFrame frame, Action<SoftwareBitmapSource> renderCallback);
    Task RenderMainVideoFrameAsync(VideoFrame frame, Action<SoftwareBitmapSource> renderCallback);
    Task RenderPresoVideoFrameAsync(VideoFrame frame, Action<SoftwareBitmapSource> renderCallback);
    /// <summary>
    /// The resize flag is passed in with each frame.
    /// </summary>
    Task RenderVideoFrameAsync(VideoFrame frame, CanvasSwapChainPanel renderSurface, bool resizeRequested);
}
