/*
 * Code-behind for a settings page: it builds the XAML-defined layout and narrows the base page's
 * view model to a conference-menu type.
 */
namespace WinClient.Presentation.Views.Pages.ConferenceSettings
{
    using Microsoft.UI.Xaml;
    using WinClient.Presentation.ViewModels.Pages.ConferenceSettings;
    using WinClient.Presentation.Views.Pages.Base;

    public sealed partial class ConferenceMenuSettingsPage : BasePage
    {
        public ConferenceMenuSettingsPage()
        {
            // Loads the page's XAML markup, so named elements exist only after this call.
            InitializeComponent();
        }

        public override ConferenceMenuSettingsViewModel ViewModel { get; }
    }
}
