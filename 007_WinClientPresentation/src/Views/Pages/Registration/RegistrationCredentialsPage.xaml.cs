/*
 * Code-behind for the registration credentials page; it builds the XAML content and narrows the
 * base page's ViewModel to the credentials view model.
 */
using WinClient.Presentation.ViewModels.Pages.Registration;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Views.Pages.Registration;

public sealed partial class RegistrationCredentialsPage
    : BasePage
{
    public RegistrationCredentialsPage()
    {
        InitializeComponent();
    }

    public override RegistrationCredentialsViewModel ViewModel { get; }
}
