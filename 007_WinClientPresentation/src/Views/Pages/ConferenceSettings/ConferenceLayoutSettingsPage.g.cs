using WinClient.Presentation.ViewModels.Pages.ConferenceSettings;

namespace WinClient.Presentation.Views.Pages.ConferenceSettings
{
    /// <summary>
    /// ConferenceLayoutSettingsPage
    /// </summary>
    public sealed partial class ConferenceLayoutSettingsPage : 
        global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        /// <summary>
        /// ConferenceLayoutSettingsPage Constructor
        /// </summary>
        public ConferenceLayoutSettingsPage()
        {
             this.InitializeComponent();
        }
        public override ConferenceLayoutSettingsViewModel ViewModel { get; }
    }
}
