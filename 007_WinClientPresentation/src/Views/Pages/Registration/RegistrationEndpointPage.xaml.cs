/*
 * Code-behind for the registration endpoint page that builds its XAML-defined UI and exposes the
 * page's view model with a specific type.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Presentation.ViewModels.Pages.Registration;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Views.Pages.Registration;

public sealed partial class RegistrationEndpointPage : BasePage
{
    public RegistrationEndpointPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Overrides the base page's view model with the endpoint view model type.
    /// </summary>
    public override RegistrationEndpointViewModel ViewModel { get; }
}
