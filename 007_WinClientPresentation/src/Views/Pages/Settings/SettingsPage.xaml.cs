/*
 * Hosts the settings UI in the settings window: the constructor binds the view model's navigation,
 * interaction, toast and loading services to the page's frames, sets the localized title and title
 * bar, and centers the window. Closing the window is held back unless the app is shutting down.
 * The view model then decides, and on approval a message is sent and the window is deactivated.
 */
using CommunityToolkit.Mvvm.Messaging;
using WinClient.Core.Extensions;
using WinClient.Presentation.Utilities.Extensions;
using WinUIEx;

namespace WinClient.Presentation.Views.Pages.Settings
{
    public sealed partial class SettingsPage : global::Microsoft.UI.Xaml.Controls.Page
    {
        private readonly IAppResolver appResolver;
        private readonly WinClient.Core.Contracts.Services.IActivationService activationService;
        private readonly global::CommunityToolkit.Mvvm.Messaging.IMessenger messenger;
        private readonly WinClient.Presentation.Windows.SettingsWindow window;

        public SettingsPage(
            WinClient.Presentation.ViewModels.Pages.Settings.SettingsViewModel viewModel,
            IAppResolver appResolver,
            global::WinClient.Core.Contracts.Services.IActivationService activationService,
            global::CommunityToolkit.Mvvm.Messaging.IMessenger messenger,
            global::WinClient.Core.Configuration.Settings settings)
        {
            this.appResolver = appResolver;
            this.activationService = activationService;
            this.messenger = messenger;
            this.window = appResolver.SettingsWindow;

            // Must run before the frame and title bar fields below are used, because it creates
            // those named elements.
            this.InitializeComponent();

            this.ViewModel = viewModel;

            this.ViewModel.NavigationService.Init(this.SettingsNavigationFrame);
            this.ViewModel.InteractionService.Init(this.InteractionFrame);
            this.ViewModel.ToastService.Init(this.ToastFrame);
            this.ViewModel.LoadingService.Init(this.LoadingFrame);

            this.window.Title = "Settings_WindowTitle".GetLocalized().FormatWith(settings.ApplicationName);
            this.SettingsTitleBar.SetWindow(window, false);

            this.window.Closed += this.SettingsWindow_Closed;
            this.window.CenterOnScreen();
        }

        public WinClient.Presentation.ViewModels.Pages.Settings.SettingsViewModel ViewModel
        {
            get;
        }

        private void OnUnloaded(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            this.window.Closed -= this.SettingsWindow_Closed;
            // Also detaches itself, so this cleanup runs only once.
            this.Unloaded -= this.OnUnloaded;
        }

        private async void SettingsWindow_Closed(object sender, global::Microsoft.UI.Xaml.WindowEventArgs args)
        {
            if (this.appResolver.ShuttingDown is false)
            {
                // Set before the first await because the async void handler returns to the caller
                // there, and the close must already be cancelled by then.
                args.Handled = true;
                // If this yields false, the window stays open and nothing is sent.
                if (await this.ViewModel.RequestCloseAsync())
                {
                    this.messenger.Send<WinClient.Core.Messages.SettingsClosedMessage>();
                    this.activationService.Deactivate<WinClient.Presentation.Windows.SettingsWindow>(true);
                }
            }
        }
    }
}
