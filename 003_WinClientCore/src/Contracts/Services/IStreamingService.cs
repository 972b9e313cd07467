/*
 * Renders VideoFrame data for self, main and presentation video, each passing its result to a
 * caller callback. A general method draws onto a given surface and takes a flag for a requested
 * resize.
 */
using Quabelix.PulseSharp.Api.Domain;

namespace WinClient.Core.Contracts.Services;

public interface IStreamingService
{
    Task RenderSelfVideoFrameAsync(VideoFrame frame, Action<object> renderCallback);

    Task RenderMainVideoFrameAsync(VideoFrame frame, Action<object> renderCallback);

    Task RenderPresoVideoFrameAsync(VideoFrame frame, Action<object> renderCallback);

    Task RenderVideoFrameAsync(VideoFrame frame, object renderSurface, bool resizeRequested);
}
