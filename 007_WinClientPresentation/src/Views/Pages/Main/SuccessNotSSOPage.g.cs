namespace WinClient.Presentation.Views.Pages.Main
{
    public sealed partial class SuccessNotSSOPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        public SuccessNotSSOPage()
        {
            this.InitializeComponent();
        }
        public override WinClient.Presentation.ViewModels.Pages.Registration.SuccessNotSSOViewModel ViewModel { get; }
    }
}

namespace WinClient.Presentation.Views.Pages.Main
{
    public sealed partial class SuccessSSOPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        public SuccessSSOPage()
        {
            this.InitializeComponent();
        }
        public override WinClient.Presentation.ViewModels.Pages.Registration.SuccessSSOViewModel ViewModel { get; }
    }
}

namespace WinClient.Presentation.Views.Pages.Main
{
    public sealed partial class WelcomePage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        public WelcomePage()
        {
            this.InitializeComponent();
        }
        public override WinClient.Presentation.ViewModels.Pages.Main.WelcomeViewModel ViewModel { get; }
    }
}
