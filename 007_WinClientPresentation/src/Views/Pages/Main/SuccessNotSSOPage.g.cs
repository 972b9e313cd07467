namespace WinClient.Presentation.Views.Pages.Main
{
    public sealed partial class SuccessNotSSOPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        private readonly WinClient.Presentation.ViewModels.Pages.Registration.SuccessNotSSOViewModel _viewModel;

        public SuccessNotSSOPage()
        {
            this.InitializeComponent();
        }
        public override WinClient.Presentation.ViewModels.Pages.Registration.SuccessNotSSOViewModel ViewModel => this._viewModel;
    }
}

namespace WinClient.Presentation.Views.Pages.Main
{
    public sealed partial class SuccessSSOPage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        private readonly WinClient.Presentation.ViewModels.Pages.Registration.SuccessSSOViewModel _viewModel;

        public SuccessSSOPage()
        {
            this.InitializeComponent();
        }
        public override WinClient.Presentation.ViewModels.Pages.Registration.SuccessSSOViewModel ViewModel => this._viewModel;
    }
}

namespace WinClient.Presentation.Views.Pages.Main
{
    public sealed partial class WelcomePage : global::WinClient.Presentation.Views.Pages.Base.BasePage
    {
        private readonly WinClient.Presentation.ViewModels.Pages.Main.WelcomeViewModel _viewModel;

        public WelcomePage()
        {
            this.InitializeComponent();
        }
        public override WinClient.Presentation.ViewModels.Pages.Main.WelcomeViewModel ViewModel => this._viewModel;
    }
}
