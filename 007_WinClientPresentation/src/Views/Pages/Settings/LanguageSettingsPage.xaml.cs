namespace WinClient.Presentation.Views.Pages.Settings
{
    /// <summary>
    /// LanguageSettingsPage
    /// </summary>
    public sealed partial class LanguageSettingsPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        /// <summary>
        /// LanguageSettingsPage Constructor
        /// </summary>
        public LanguageSettingsPage()
        {
            // Builds the visual tree and wires the compiled x:Bind bindings, which read
            // ViewModel.Languages and write drop-down choices back to ViewModel.SelectedLanguage.
            this.InitializeComponent();
        }
        /// <summary>
        /// ViewModel
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        public override global::WinClient.Presentation.ViewModels.Pages.Settings.LanguageSettingsViewModel ViewModel { get; }
    }
}
