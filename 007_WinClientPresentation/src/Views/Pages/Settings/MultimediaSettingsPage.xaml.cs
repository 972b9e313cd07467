using WinClient.Presentation.ViewModels.Pages.Settings;

namespace WinClient.Presentation.Views.Pages.Settings;

public sealed partial class MultimediaSettingsPage
{
    public MultimediaSettingsPage()
    {
        // Must run first: it builds the x:Bind bindings that read ViewModel.
        InitializeComponent();
    }

    /// <summary>
    /// Set once by the navigation service when the page is navigated to, before any x:Bind in the
    /// page evaluates it.
    /// </summary>
    public override MultimediaSettingsViewModel ViewModel { get; }
}
