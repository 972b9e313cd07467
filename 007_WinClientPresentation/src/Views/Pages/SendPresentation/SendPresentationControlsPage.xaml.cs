/*
 * Hosts the presentation control bar in its own window, which follows and overlays a native window
 * that other services track and watch. Location changes from the tracker move the bar horizontally
 * centred over that window, and mouse enter and leave events from the watcher show and hide it. On
 * Windows 10 or 11 the bar is excluded from screen capture. Closing the window outside application
 * shutdown is cancelled: the page detaches every subscription, stops watching and hides the window
 * instead.
 */
using System.Drawing;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

using WinClient.Core.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.ViewModels.Pages.SendPresentation;
using WinClient.Presentation.Windows;

using WindowExtensions = WinUIEx.WindowExtensions;

namespace WinClient.Presentation.Views.Pages.SendPresentation
{
    using Settings = global::WinClient.Core.Configuration.Settings;

    public sealed partial class SendPresentationControlsPage : Page
    {
        private readonly INativeWindowTracker nativeWindowTracker;

        private readonly INativeWindowWatcher nativeWindowWatcher;

        private readonly IAppResolver appResolver;

        private readonly SendPresentationControlsWindow window;

        public SendPresentationControlsPage(
            IAppResolver appResolver,
            INativeWindowTracker nativeWindowTracker,
            INativeWindowWatcher nativeWindowWatcher,
            SendPresentationControlsViewModel viewModel,
            IVersioningService versioningService,
            Settings settings)
        {
            this.appResolver = appResolver;
            // The window is taken from the resolver rather than created here, so the page drives
            // an instance it does not own.
            this.window = appResolver.SendPresentationControlsWindow;

            this.nativeWindowTracker = nativeWindowTracker;
            this.nativeWindowWatcher = nativeWindowWatcher;

            this.InitializeComponent();

            this.ViewModel = viewModel;

            // These subscriptions last until the window's Closed handler removes them.
            this.nativeWindowTracker.LocationChanged += this.NativeWindowTracker_LocationChanged;
            this.nativeWindowWatcher.MouseEnter += this.NativeWindowWatcher_MouseEnter;
            this.nativeWindowWatcher.MouseLeave += this.NativeWindowWatcher_MouseLeave;

            // Capture exclusion is applied only on Windows 10 or later; elsewhere the bar may
            // appear in the shared image.
            if (versioningService.GetWindowsVersion() is WindowsVersion.Win10 or WindowsVersion.Win11)
            {
                this.window.ExcludeFromCapture(true);
            }

            this.window.Closed += this.SendPresentationControlsWindow_Closed;
            // The localized title is a format string that receives the application name.
            this.window.Title = "SendPresentationControls_WindowTitle".GetLocalized().FormatWith(settings.ApplicationName);
        }

        public SendPresentationControlsViewModel ViewModel { get; }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Sizes the window to the page's content once the page has loaded.
            this.window.ResizeToContent(20);
        }

        private void NativeWindowTracker_LocationChanged(nint hwnd, Core.DTOs.WindowDto window)
        {
            var location = window.Position;
            var size = window.Size;
            var dpi = window.Dpi;

            // Centres the bar over the tracked window and scales the result by the DPI relative to
            // 96. For example, width 1000, MinWidth 400 and DpiX 144 give (600 / 2) * 144 / 96 =
            // 450.
            var offsetX = (size.Width - this.window.MinWidth) / 2 * dpi.DpiX / 96;
            var newLocationX = location.X + offsetX;

            // Only X is adjusted; the bar takes the tracked window's top edge as its Y.
            WindowExtensions.Move(this.window, (int)newLocationX, location.Y);
        }

        private void NativeWindowWatcher_MouseEnter(Core.DTOs.WindowDto window)
        {
            WindowExtensions.Show(this.window);
        }

        private void NativeWindowWatcher_MouseLeave(Core.DTOs.WindowDto window)
        {
            WindowExtensions.Hide(this.window);
        }

        private void SendPresentationControlsWindow_Closed(object sender, WindowEventArgs args)
        {
            if (!this.appResolver.ShuttingDown)
            {
                // Marking the event handled cancels the close, so the resolver's window instance
                // stays alive and is hidden below.
                args.Handled = true;

                this.nativeWindowTracker.LocationChanged -= this.NativeWindowTracker_LocationChanged;

                this.nativeWindowWatcher.MouseEnter -= this.NativeWindowWatcher_MouseEnter;
                this.nativeWindowWatcher.MouseLeave -= this.NativeWindowWatcher_MouseLeave;

                this.window.Closed -= this.SendPresentationControlsWindow_Closed;
                // Clearing the content detaches this page from the window.
                this.window.Content = null;

                this.nativeWindowWatcher.Unwatch();
                WindowExtensions.Hide(this.window);
            }
        }
    }
}
