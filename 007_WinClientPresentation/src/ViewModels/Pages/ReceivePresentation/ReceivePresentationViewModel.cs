/*
 * Drives the window that shows a received presentation video. The video handle comes from the
 * meeting orchestrator once, at construction. Size changes of the view go back to the
 * orchestrator. The window switches between full screen and overlapped, and is centered on
 * whichever monitor is assigned.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using Microsoft.UI.Windowing;

using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.DTOs;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Windows;

using Windows.Graphics;

namespace WinClient.Presentation.ViewModels.Pages.ReceivePresentation;

public partial class ReceivePresentationViewModel : BaseRecipientViewModel
{
    #region Private members
    private readonly IMeetingOrchestrator meetingOrchestrator;
    private readonly ReceivePresentationWindow window;
    #endregion

    #region Constructor
    public ReceivePresentationViewModel(
        IMeetingOrchestrator meetingOrchestrator,
        IAppResolver appResolver,
        Quabelix.Logging.ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        this.meetingOrchestrator = meetingOrchestrator;
        window = appResolver.ReceivePresentationWindow;

        // Assigned to the backing field, so no change notification fires here; this class does not
        // fetch the handle again.
        presoVideoHandle = this.meetingOrchestrator.GetVideoHandle(VideoType.Preso);
    }
    #endregion

    #region Binding variables
    [ObservableProperty]
    private MonitorDto targetMonitor;

    [ObservableProperty]
    private bool fullScreen;

    [ObservableProperty]
    private nint presoVideoHandle;
    #endregion

    #region Commands
    [RelayCommand]
    private void ResizePreso(SizeInt32 size)
    {
        meetingOrchestrator.ResizeVideoHandle(VideoType.Preso, size.Width, size.Height);
    }

    [RelayCommand]
    [InterceptCommand]
    private void ToggleFullScreen()
    {
        // The flag flips before the presenter is chosen, so false becomes true and selects
        // FullScreen.
        FullScreen = !FullScreen;

        window.PresenterKind = FullScreen ? AppWindowPresenterKind.FullScreen : AppWindowPresenterKind.Overlapped;
    }
    #endregion

    #region Property changed implementation
    [InterceptProperty]
    partial void OnTargetMonitorChanged(MonitorDto monitor)
    {
        // Runs only when a different monitor is assigned and centers the window on that monitor.
        window.CenterOnScreen(monitor);
    }
    #endregion

    #region Public methods
    public Task<bool> RequestCloseAsync()
    {
        // Closing is never refused; the task is already completed with true.
        return Task.FromResult(true);
    }
    #endregion
}
