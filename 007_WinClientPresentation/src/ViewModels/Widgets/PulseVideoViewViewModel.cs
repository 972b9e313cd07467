using System.Runtime.InteropServices;

using CommunityToolkit.WinUI.Helpers;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

using Quabelix.Logging;

using WinClient.Core.Contracts.Orchestrators;
using WinClient.Domain.Enums;

using Windows.UI;

namespace WinClient.Presentation.ViewModels.Widgets;

/// <summary>
/// Represents the view model for video surfaces.
/// </summary>
public class PulseVideoViewViewModel : IAsyncDisposable
{
    private readonly IMeetingOrchestrator meetingOrchestrator;
    private readonly ILogger logger;

    private SwapChainPanel? swapChainPanel;
    private VideoType videoType;
    private Color backgroundColor;
    private nint videoHandle;

    /// <summary>
    /// Initializes a new instance of the <see cref="PulseVideoViewViewModel"/> class.
    /// </summary>
    /// <param name="meetingOrchestrator">The <see cref="IMeetingOrchestrator"/>.</param>
    /// <param name="loggerFactory">The <see cref="ILoggerFactory"/>.</param>
    public PulseVideoViewViewModel(IMeetingOrchestrator meetingOrchestrator, ILoggerFactory loggerFactory)
    {
        this.meetingOrchestrator = meetingOrchestrator;
        this.logger = loggerFactory.Create(nameof(PulseVideoViewViewModel));
    }

    /// <summary>
    /// Disposes the video surface.
    /// </summary>
    /// <returns>A <see cref="ValueTask"/> that represents the asynchronous operation.</returns>
    public async ValueTask DisposeAsync()
    {
        await DisposeAsyncCore().ConfigureAwait(false);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Must run before ResizeAsync, because until a panel is set IsSizeValid rejects every size.
    /// Only a SolidColorBrush colour is kept; any other brush becomes transparent.
    /// </summary>
    internal void SetSwapChain(SwapChainPanel swapChainPanel, VideoType videoType, Brush background)
    {
        this.swapChainPanel = swapChainPanel;
        this.videoType = videoType;
        this.backgroundColor = background is SolidColorBrush solidColorBrush ? solidColorBrush.Color : Microsoft.UI.Colors.Transparent;
    }

    internal async Task ResizeAsync(double newWidth, double newHeight)
    {
        // Rounding up means a fractional layout size never shrinks the surface, e.g. 319.2 x 179.5
        // becomes 320 x 180.
        var intWidth = (int)Math.Ceiling(newWidth);
        var intHeight = (int)Math.Ceiling(newHeight);

        if (!IsSizeValid(intWidth, intHeight))
        {
            return;
        }

        // The handle is acquired once, on the first valid size, and bound to the panel; later
        // calls only resize it.
        if (videoHandle == 0)
        {
            // ConfigureAwait(true) resumes on the calling context, so the panel binding runs where
            // ResizeAsync was called.
            videoHandle = await AcquireHandleAsync(intWidth, intHeight).ConfigureAwait(true);
            BindVideoHandle(videoHandle);
        }

        await ResizeHandleAsync(intWidth, intHeight).ConfigureAwait(false);
    }

    /// <summary>
    /// Releases the video handle bound to the swap chain panel, if any.
    /// </summary>
    /// <returns>A <see cref="ValueTask"/> that represents the asynchronous operation.</returns>
    protected virtual ValueTask DisposeAsyncCore()
    {
        return swapChainPanel != null ? new ValueTask(ReleaseHandleAsync()) : ValueTask.CompletedTask;
    }

    private bool IsSizeValid(int width, int height)
        => width > 0 && height > 0 && swapChainPanel != null;

    // The orchestrator keeps one surface per video type (created on its own background colour) and
    // hands out its handle; the view sizes it.
    private async Task<nint> AcquireHandleAsync(int width, int height)
    {
        await meetingOrchestrator.AcquireVideoHandleAsync(videoType).ConfigureAwait(false);
        meetingOrchestrator.ResizeVideoHandle(videoType, width, height);
        return meetingOrchestrator.GetVideoHandle(videoType);
    }

    private Task ResizeHandleAsync(int width, int height)
        => Task.FromResult(meetingOrchestrator.ResizeVideoHandle(videoType, width, height));

    private Task ReleaseHandleAsync()
    {
        // Binding zero detaches the swap chain from the panel.
        videoHandle = 0;
        BindVideoHandle(videoHandle);
        return Task.CompletedTask;
    }

    private void BindVideoHandle(nint swapChainPtr)
    {
        try
        {
            // GetIUnknownForObject and QueryInterface each add a COM reference, and both are
            // released after SetSwapChain. Any failure is logged rather than thrown, so resize and
            // dispose carry on.
            var pointer = Marshal.GetIUnknownForObject(swapChainPanel);
            var guid = typeof(ISwapChainPanelNative).GUID;
            Marshal.QueryInterface(pointer, in guid, out var panelNative);
            var swapChainPanelNative = (ISwapChainPanelNative)Marshal.GetObjectForIUnknown(panelNative);
            swapChainPanelNative.SetSwapChain(swapChainPtr);
            Marshal.Release(pointer);
            Marshal.Release(panelNative);
        }
        catch (Exception e)
        {
            logger.Error(e.ToString());
        }
    }
}
