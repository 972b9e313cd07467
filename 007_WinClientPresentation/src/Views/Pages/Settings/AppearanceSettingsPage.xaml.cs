namespace WinClient.Presentation.Views.Pages.Settings
{
    /// <summary>
    /// AppearanceSettingsPage.
    /// </summary>
    public sealed partial class AppearanceSettingsPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        /// <summary>
        /// AppearanceSettingsPage
        /// </summary>
        public AppearanceSettingsPage()
        {
                // Builds the XAML tree and its compiled bindings, so it runs before anything
                // touches named elements.
                this.InitializeComponent();
        }

        /// <summary>
        /// The view-model, set by the navigation service. The page's compiled x:Bind paths
        /// (Languages, SelectedLanguage, ElementTheme, SwitchThemeCommand) resolve against its
        /// declared type.
        /// </summary>
        public override WinClient.Presentation.ViewModels.Pages.Settings.AppearanceSettingsViewModel ViewModel { get; }
    }
}
