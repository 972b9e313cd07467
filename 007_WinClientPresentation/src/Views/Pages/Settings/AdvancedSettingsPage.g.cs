#pragma warning disable 1591

namespace WinClient.Presentation.Views.Pages.Settings
{
    /// <summary>
    /// AdvancedSettingsPage.
    /// </summary>
    public sealed partial class AdvancedSettingsPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        /// <summary>
        /// AdvancedSettingsPage constructor.
        /// </summary>
        public AdvancedSettingsPage()
          : base()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// ViewModel.
        /// </summary>
        public override global::WinClient.Presentation.ViewModels.Pages.Settings.AdvancedSettingsViewModel ViewModel { get; }

        private async void AutoStartSwitch_Toggled(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            this.AutoStartSwitch.Toggled -= this.AutoStartSwitch_Toggled;
            await this.ViewModel.ToggleAutoStartCommand.ExecuteAsync(this.AutoStartSwitch.IsOn).ConfigureAwait(continueOnCapturedContext: true);
            this.AutoStartSwitch.IsOn = this.ViewModel.AutoStart;
            this.AutoStartSwitch.Toggled += this.AutoStartSwitch_Toggled;
        }
    }
}

#pragma warning restore 1591
