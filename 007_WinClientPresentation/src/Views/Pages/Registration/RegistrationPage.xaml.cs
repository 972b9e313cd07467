#pragma warning disable CS0108
using Microsoft.UI.Xaml;
using WinClient.Presentation.ViewModels.Pages.Registration;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Views.Pages.Registration;

public sealed partial class RegistrationPage : BasePage
{
    /// <summary>
    /// Set by the navigation service when the page is navigated to, before it loads, so x:Bind
    /// finds it.
    /// </summary>
    public override RegistrationViewModel ViewModel { get; }

    public RegistrationPage()
    {
        InitializeComponent();
    }

    private void PageLoaded(object sender, RoutedEventArgs e)
    {
        // Runs on Loaded, so the frame from the XAML exists before the step service binds to it;
        // step commands navigate only after this.
        ViewModel.RegistrationNavigationService.Init(RegistrationNavigationFrame);
    }
}
