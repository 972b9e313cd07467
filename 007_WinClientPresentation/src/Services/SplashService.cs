/*
 * Shows and hides a splash overlay inside a XAML Frame. Init must receive a Frame, which gets the
 * overlay as its content, and a non-Frame or null argument throws InvalidFrameException. ShowAsync
 * and HideAsync only toggle IsOpen on the dispatcher queue captured at construction, so the
 * service must be created on the UI thread.
 */
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Exceptions;
using WinClient.Presentation.Views.Widgets;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using CommunityToolkit.WinUI;

namespace WinClient.Presentation.Services
{
    public class SplashService : ISplashService
    {
        private readonly DispatcherQueue dispatcherQueue = DispatcherQueue.GetForCurrentThread();
        private readonly SplashOverlay splashOverlay = new();
        private Frame? frame;

        public void Init(object frame)
        {
            if (frame is not Frame castedFrame)
            {
                throw new InvalidFrameException(frame?.GetType());
            }

            this.frame = castedFrame;
            this.frame.Content = this.splashOverlay;
        }

        public Task ShowAsync() =>
            this.dispatcherQueue.EnqueueAsync(() => this.splashOverlay.IsOpen = true);

        public Task HideAsync() =>
            this.dispatcherQueue.EnqueueAsync(() => this.splashOverlay.IsOpen = false);
    }
}
