/*
 * Code-behind for a XAML page that builds its markup-defined UI and overrides the base page's
 * ViewModel property with a ConferenceQualitySettingsViewModel.
 */
namespace WinClient.Presentation.Views.Pages.ConferenceSettings;

using Microsoft.UI.Xaml.Navigation;
using ViewModels.Pages.ConferenceSettings;

public sealed partial class ConferenceQualitySettingsPage
{
    public ConferenceQualitySettingsPage()
    {
        // Builds the element tree declared in the page's XAML, so named elements exist only after
        // this call.
        InitializeComponent();
    }
    
    public override ConferenceQualitySettingsViewModel ViewModel { get; }
}
