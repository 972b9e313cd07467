/*
 * Drives one loading overlay, which Init places as the whole content of the given frame. Each
 * start or stop call queues its overlay changes on the dispatcher queue captured when the service
 * was created, so callers can await it from any thread. The returned task completes once that
 * queue has applied the changes. The busy indicator resets the position and dismiss command to
 * their defaults. The connection indicator uses a raised position and can offer a dismiss command.
 */
using System.Windows.Input;
using CommunityToolkit.WinUI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Exceptions;
using WinClient.Presentation.Views.Widgets;

namespace WinClient.Presentation.Services;

public class LoadingService : IMainLoadingService, ILoadingService, ISettingsLoadingService
{
    /// <summary>
    /// Captured at construction, so the queued updates run on the thread that created the service,
    /// which owns the overlay.
    /// </summary>
    private readonly DispatcherQueue dispatcherQueue = DispatcherQueue.GetForCurrentThread();

    private readonly LoadingOverlay loadingOverlay = new LoadingOverlay();

    private Frame frame;

    public void Init(object frame)
    {
        if (frame is not Frame contentFrame)
        {
            throw new InvalidFrameException(frame?.GetType());
        }

        this.frame = contentFrame;

        this.frame.Content = loadingOverlay;
    }

    public Task StartBusyIndicatorAsync(string? message = null, bool spinning = true)
        => dispatcherQueue.EnqueueAsync(() =>
        {
            loadingOverlay.Message = message;
            loadingOverlay.Position = default;
            loadingOverlay.DismissCommand = default;
            loadingOverlay.IsSpinning = spinning;
            loadingOverlay.IsLoading = true;
        });

    public Task StartConnectionIndicatorAsync(string message, ICommand? dismissCommand = null)
        => dispatcherQueue.EnqueueAsync(() =>
        {
            loadingOverlay.Message = message;
            // A fixed bottom margin, unlike the default zero thickness the busy indicator sets.
            loadingOverlay.Position = new Thickness { Bottom = 245 };
            loadingOverlay.DismissCommand = dismissCommand;
            loadingOverlay.IsSpinning = true;
            loadingOverlay.IsLoading = true;
        });

    public Task StopBusyIndicatorAsync()
        => dispatcherQueue.EnqueueAsync(() =>
        {
            // Position and DismissCommand are left as they are. The next start call overwrites
            // them.
            loadingOverlay.Message = default;
            loadingOverlay.IsLoading = false;
            loadingOverlay.IsSpinning = false;
        });
}
