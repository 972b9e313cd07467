namespace WinClient.Presentation.Views.Pages.Settings
{
    /// <summary>
    /// RegistrationSettingsPage
    /// </summary>
    public sealed partial class RegistrationSettingsPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        public RegistrationSettingsPage() => InitializeComponent();

        public override global::WinClient.Presentation.ViewModels.Pages.Settings.RegistrationSettingsViewModel ViewModel { get; }
    }
}
