namespace WinClient.Presentation.Views.Pages.Registration
{
    /// <summary>
    /// RegistrationSuccessPage.
    /// </summary>
    public sealed partial class RegistrationSuccessPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        private readonly global::WinClient.Presentation.ViewModels.Pages.Registration.RegistrationSuccessViewModel viewModel;
        
        public RegistrationSuccessPage()
        {
            this.InitializeComponent();
        }

        public override global::WinClient.Presentation.ViewModels.Pages.Registration.RegistrationSuccessViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
        }
    }
}
