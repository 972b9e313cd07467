/*
 * XAML page code-behind that loads its markup and overrides the base page's view model property
 * with a narrower type.
 */
using WinClient.Presentation.ViewModels.Pages.ConferenceSettings;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Views.Pages.ConferenceSettings;

public sealed partial class ConferenceMultimediaSettingsPage : BasePage
{
    public ConferenceMultimediaSettingsPage()
    {
        // Must run first so that elements named in the XAML exist before anything uses them.
        this.InitializeComponent();
    }

    public override ConferenceMultimediaSettingsViewModel ViewModel { get; }
}
