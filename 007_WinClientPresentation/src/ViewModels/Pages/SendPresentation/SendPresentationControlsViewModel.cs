/*
 * Keeps the floating presentation controls at the top of whatever is shared, horizontally
 * centered, and lets the user stop sharing. A new shared monitor or window moves the controls
 * window. The Pinned flag decides whether the native window watcher follows the controls window.
 * Stopping only sends a message through the messenger.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using WinClient.Core.Contracts;
using WinClient.Core.DTOs;
using WinClient.Core.Messages;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Windows;

using WinUIEx;

namespace WinClient.Presentation.ViewModels.Pages.SendPresentation;

public partial class SendPresentationControlsViewModel : BaseRecipientViewModel
{
    #region Private members
    private readonly SendPresentationControlsWindow window;

    private readonly INativeWindowWatcher nativeWindowWatcher;

    private readonly IMessenger messenger;
    #endregion

    #region Binding variables
    [ObservableProperty]
    private DisplayDto sharedDisplay;

    [ObservableProperty]
    private bool pinned;
    #endregion

    #region Constructor
    public SendPresentationControlsViewModel(
        IAppResolver appResolver,
        INativeWindowWatcher nativeWindowWatcher,
        IMessenger messenger,
        Quabelix.Logging.ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        window = appResolver.SendPresentationControlsWindow;
        this.nativeWindowWatcher = nativeWindowWatcher;
        this.messenger = messenger;

        // Set through the field, so OnPinnedChanged does not run and the watcher stays idle until
        // Pinned turns false.
        pinned = true;
    }
    #endregion

    #region Commands    
    [RelayCommand]
    [InterceptCommand]
    private void StopPresentation()
    {
        messenger.Send<SendPresentationStoppedMessage>();
    }
    #endregion

    #region Property changed implementation
    [InterceptProperty]
    partial void OnSharedDisplayChanged(DisplayDto value)
    {
        // Reads the updated property; a value that is neither a monitor nor a window, null
        // included, leaves the controls where they are.
        if (SharedDisplay is MonitorDto monitor)
        {
            SetWindowLocation(monitor);
        }
        else if (SharedDisplay is WindowDto win)
        {
            SetWindowLocation(win);
        }
    }

    [InterceptProperty]
    partial void OnPinnedChanged(bool value)
    {
       if (Pinned)
        {
            // Pinned controls stay put, so any earlier watch is dropped.
            nativeWindowWatcher.Unwatch();
        }
        else
        {
            // track the window position changes to show the controls
            nativeWindowWatcher.WatchWindow(window.ToWindow());
        }
    }
    #endregion

    #region Private methods
    private void SetWindowLocation(MonitorDto monitor)
    {
        // Centers MinWidth in the screen width, 4 pixels above the work area top: work area at
        // (1920, 0), screen width 1920 and MinWidth 400 give (2680, -4).
        double x = monitor.WorkArea.X + ((monitor.ScreenSize.X - window.MinWidth) / 2);
        int y = monitor.WorkArea.Y - 4;
        window.Move((int)x, y);
    }

    private void SetWindowLocation(WindowDto window)
    {
        var windowPosInRealPixel = window.Position;
        var windowSizeInRealPixel = window.Size;
        var windowDpi = window.Dpi;
        // The parameter hides the field, hence this.window. The centering offset scales by
        // DpiX/96: a 1000 wide window, MinWidth 400 and 144 DPI add 300 * 1.5 = 450 to its left
        // edge.
        var offsetX = (windowSizeInRealPixel.Width - this.window.MinWidth) / 2d * windowDpi.DpiX / 96d;
        double x = windowPosInRealPixel.X + offsetX;
        this.window.Move((int)x, windowPosInRealPixel.Y);
    }
    #endregion
}
