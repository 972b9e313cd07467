/*
 * Lays an overlay window over what is being shared. For a monitor, the overlay goes full screen on
 * that monitor's work area and the presentation outline shows. For a window, the overlay is
 * restored and fitted to the window's bounds. It is then handed to the native window tracker and
 * stacked on top of that window.
 */
using CommunityToolkit.Mvvm.ComponentModel;

using Microsoft.UI.Windowing;

using WinClient.Core.Contracts;
using WinClient.Core.DTOs;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Windows;

using WinUIEx;

namespace WinClient.Presentation.ViewModels.Pages.SendPresentation;

public partial class SendPresentationOverlayViewModel : BaseRecipientViewModel
{
    #region Private members
    private readonly SendPresentationOverlayWindow window;

    private readonly INativeWindowTracker nativeWindowTracker;
    #endregion

    #region Binding variables
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(DisplayPresentationOutline))]
    private DisplayDto sharedDisplay;

    /// <summary>
    /// Raised again on every sharedDisplay change; false for a shared window or for null.
    /// </summary>
    public bool DisplayPresentationOutline => SharedDisplay is MonitorDto;
    #endregion

    #region Constructor
    public SendPresentationOverlayViewModel(
        IAppResolver appResolver,
        INativeWindowTracker nativeWindowTracker,
        Quabelix.Logging.ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        window = appResolver.SendPresentationOverlayWindow;

        this.nativeWindowTracker = nativeWindowTracker;
    }
    #endregion

    #region Property changed implementation
    [InterceptProperty]
    partial void OnSharedDisplayChanged(DisplayDto value)
    {
        // Any other value, null included, leaves the overlay unchanged.
        if (SharedDisplay is MonitorDto monitor)
        {
            SetWindowLocation(monitor);
        }
        else if (SharedDisplay is WindowDto win)
        {
            SetWindowLocation(win);

            // Only the window branch hands the target to the tracker, after the overlay has been
            // placed over it.
            nativeWindowTracker.TrackWindow(win);

            window.MoveOnTopOf(win.Handle);
        }
    }
    #endregion

    #region Private methods
    private void SetWindowLocation(MonitorDto monitor)
    {
        // sadly if the app startup parameter is set to minimized or maximized then 
        // the presentation does not show properly over the whole monitor work area.
        // Therefore we have to set this value AFTER the window has completed loading.
        window.PresenterKind = AppWindowPresenterKind.Overlapped;
        // Restoring to Normal before the move and maximizing only after it makes the maximize
        // apply to the monitor just moved to.
        window.WindowState = WindowState.Normal;
        window.Move(monitor.WorkArea.X, monitor.WorkArea.Y);
        window.WindowState = WindowState.Maximized;
        window.PresenterKind = AppWindowPresenterKind.FullScreen;
    }

    private void SetWindowLocation(WindowDto window)
    {
        // Leaves any full screen or maximized state from an earlier monitor share so the explicit
        // bounds below apply.
        this.window.PresenterKind = AppWindowPresenterKind.Overlapped;
        this.window.WindowState = WindowState.Normal;

        var windowPosInRealPixel = window.Position;
        var windowSizeInRealPixel = window.Size;

        // Starts 6 pixels higher and 6 taller, so the bottom edge matches: position (100, 200) and
        // size 800x600 give (100, 194, 800, 606).
        this.window.MoveAndResize(windowPosInRealPixel.X, windowPosInRealPixel.Y - 6, windowSizeInRealPixel.Width, windowSizeInRealPixel.Height + 6);
    }
    #endregion
}
