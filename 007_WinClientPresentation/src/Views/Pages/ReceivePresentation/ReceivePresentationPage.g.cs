using CommunityToolkit.Mvvm.Messaging;
using WinUIEx;

namespace WinClient.Presentation.Views.Pages.ReceivePresentation
{
    /// <summary>
    /// ReceivePresentationPage.
    /// </summary>
    public sealed partial class ReceivePresentationPage : global::Microsoft.UI.Xaml.Controls.Page
    {
        private readonly IAppResolver appResolver;
        private readonly global::WinClient.Presentation.Windows.ReceivePresentationWindow window;
        private readonly global::CommunityToolkit.Mvvm.Messaging.IMessenger messenger;
        
        public ReceivePresentationPage(global::WinClient.Presentation.ViewModels.Pages.ReceivePresentation.ReceivePresentationViewModel viewModel, IAppResolver appResolver, global::CommunityToolkit.Mvvm.Messaging.IMessenger messenger, global::WinClient.Core.Configuration.Settings settings)
        {
            this.appResolver = appResolver;
            window = this.appResolver.ReceivePresentationWindow;
            this.messenger = messenger;

            this.InitializeComponent();
            this.ViewModel = viewModel;
            this.window.Title = global::WinClient.Core.Extensions.StringExtensions.FormatWith(global::WinClient.Presentation.Utilities.Extensions.ResourceExtensions.GetLocalized("ReceivePresentation_WindowTitle"), settings.ApplicationName);
            this.SharingTitleBar.SetWindow(this.window, false);
            this.window.Closed += ReceivePresentationWindow_Closed;
            WinUIEx.WindowExtensions.CenterOnScreen(this.window);
            this.window.BringToFront();
        }
        
        public global::WinClient.Presentation.ViewModels.Pages.ReceivePresentation.ReceivePresentationViewModel ViewModel { get; }

        private async void ReceivePresentationWindow_Closed(object sender, global::Microsoft.UI.Xaml.WindowEventArgs args)
        {
            // Don't hide the window if it's shutting down.
            if (appResolver.ShuttingDown)
                return;

            args.Handled = true;
            if (await this.ViewModel.RequestCloseAsync() is true)
            {
                this.messenger.Send<global::WinClient.Core.Messages.ReceivePresentationClosedMessage>();
                this.window.Closed -= ReceivePresentationWindow_Closed;
                this.window.Content = null;
                WinUIEx.WindowExtensions.Hide(this.window);
            }
        }
    }
}
