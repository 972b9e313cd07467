/*
 * Code-behind for a XAML page that loads its markup and exposes a typed view model.
 */
using WinClient.Presentation.ViewModels.Pages.Main;

namespace WinClient.Presentation.Views.Pages.Main;

public sealed partial class JoinIncomingPage
{
    public JoinIncomingPage()
    {
        // Builds the controls declared in the page's XAML; they are unavailable before this call.
        InitializeComponent();
    }

    public override JoinIncomingViewModel ViewModel { get; }
}
