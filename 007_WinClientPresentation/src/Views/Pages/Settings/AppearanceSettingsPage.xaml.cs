namespace WinClient.Presentation.Views.Pages.Settings
{
    /// <summary>
    /// AppearanceSettingsPage.
    /// </summary>
    public sealed partial class AppearanceSettingsPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        /// <summary>
        /// The ViewModel override returns this field, and the page's compiled x:Bind paths
        /// (Languages, SelectedLanguage, ElementTheme, SwitchThemeCommand) resolve against its
        /// declared type.
        /// </summary>
        private readonly WinClient.Presentation.ViewModels.Pages.Settings.AppearanceSettingsViewModel __vm;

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
        /// The view-model.
        /// </summary>
        public override WinClient.Presentation.ViewModels.Pages.Settings.AppearanceSettingsViewModel ViewModel => __vm;
    }
}
