#pragma warning disable CS0108
using Microsoft.UI.Xaml;
using WinClient.Presentation.ViewModels.Pages.Registration;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Views.Pages.Registration;

public sealed partial class RegistrationPage : BasePage
{
    /// <summary>
    /// Resolved from the app's service container at construction, before InitializeComponent, so
    /// x:Bind finds it.
    /// </summary>
    private readonly RegistrationViewModel _viewModel = App.GetService<RegistrationViewModel>();
    public override RegistrationViewModel ViewModel => _viewModel;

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
