/*
 * Code-behind for the joining settings page, which builds its markup-defined UI when constructed.
 */
using WinClient.Presentation.ViewModels.Pages.Settings;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Views.Pages.Settings;

public sealed partial class JoiningSettingsPage : BasePage
{
    /// <summary>
    /// Covariant override that narrows the base page's view model to the joining settings type.
    /// </summary>
    public override JoiningSettingsViewModel ViewModel { get; }

    public JoiningSettingsPage()
    {
        InitializeComponent();
    }
}
