/*
 * Keeps an overlay window lined up over a window followed by the native window tracker. The
 * constructor takes the overlay window from the app resolver, subscribes to the tracker's location
 * and event notifications, and sets a localized title that includes the application name. A
 * location change fits the overlay to the target's bounds, and any other window event restacks it
 * above the target's handle. Outside shutdown, closing the overlay becomes a hide that first
 * removes these subscriptions.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Extensions;
using WinClient.Core.Hooks;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.ViewModels.Pages.SendPresentation;
using WinClient.Presentation.Windows;
using WinUIEx;

namespace WinClient.Presentation.Views.Pages.SendPresentation;

using Settings = global::WinClient.Core.Configuration.Settings;

public sealed partial class SendPresentationOverlayPage : Page
{
    private readonly IAppResolver appResolver;
    private readonly INativeWindowTracker nativeWindowTracker;
    private readonly SendPresentationOverlayWindow window;

    public SendPresentationOverlayPage(
        IAppResolver appResolver,
        INativeWindowTracker nativeWindowTracker,
        SendPresentationOverlayViewModel viewModel,
        IVersioningService versioningService,
        Settings settings
    )
    {
        this.appResolver = appResolver;
        this.nativeWindowTracker = nativeWindowTracker;
        window = this.appResolver.SendPresentationOverlayWindow;

        InitializeComponent();

        ViewModel = viewModel;
        this.nativeWindowTracker.LocationChanged += NativeWindowTracker_LocationChanged;
        this.nativeWindowTracker.EventReceived += NativeWindowTracker_EventReceived;

        // Capture exclusion is applied only when Windows 11 is reported.
        if (versioningService.GetWindowsVersion() == WindowsVersion.Win11)
        {
            window.ExcludeFromCapture(true);
        }

        window.Closed += SendPresentationOverlayWindow_Closed;
        window.Title = "SendPresentationOverlay_WindowTitle".GetLocalized()!
            .FormatWith(settings.ApplicationName);
    }

    public SendPresentationOverlayViewModel ViewModel { get; }

    private void NativeWindowTracker_LocationChanged(
        nint hwnd,
        Core.DTOs.WindowDto window
    )
    {
        var position = window.Position;
        var size = window.Size;

        // The overlay grows 6 px upward; for example, a target at (100, 200) sized 800x600 gives
        // an overlay at (100, 194) sized 800x606, so both bottom edges line up.
        this.window.MoveAndResize(
            position.X,
            position.Y - 6,
            size.Width,
            size.Height + 6
        );
    }

    private void NativeWindowTracker_EventReceived(nint hwnd, WindowEvent eventType)
    {
        try
        {
            // Exceptions from restacking are swallowed so that a failed tracker callback does not
            // escape the handler.
            window.MoveOnTopOf(hwnd);
        }
        catch
        {
            // NO-OP
        }
    }

    private void SendPresentationOverlayWindow_Closed(
        object sender,
        WindowEventArgs args
    )
    {
        // During shutdown the close goes ahead and no cleanup runs here.
        if (appResolver.ShuttingDown)
        {
            return;
        }

        // Marking the close as handled cancels it, so the window is kept and hidden instead.
        args.Handled = true;

        // Handlers are removed before hiding so that later tracker callbacks cannot move or
        // restack the hidden window.
        nativeWindowTracker.LocationChanged -= NativeWindowTracker_LocationChanged;
        nativeWindowTracker.EventReceived -= NativeWindowTracker_EventReceived;
        window.Closed -= SendPresentationOverlayWindow_Closed;
        window.Content = null;
        nativeWindowTracker.Untrack();
        window.Hide();
    }
}
