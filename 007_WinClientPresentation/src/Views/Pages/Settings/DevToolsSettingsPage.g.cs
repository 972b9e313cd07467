namespace WinClient.Presentation.Views.Pages.Settings
{
    /// <summary>
    /// DevToolsSettingsPage
    /// </summary>
    public sealed partial class DevToolsSettingsPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {

        public DevToolsSettingsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets view model object.
        /// </summary>
        public override global::WinClient.Presentation.ViewModels.Pages.Settings.DevToolsSettingsViewModel ViewModel { get; }
    }

}
