namespace WinClient.Presentation.Views.Pages.Registration
{
    /// <summary>
    /// RegistrationSuccessPage.
    /// </summary>
    public sealed partial class RegistrationSuccessPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        public RegistrationSuccessPage()
        {
            this.InitializeComponent();
        }

        public override global::WinClient.Presentation.ViewModels.Pages.Registration.RegistrationSuccessViewModel ViewModel { get; }
    }
}
