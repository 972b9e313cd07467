/*
 * Abstract base page that makes every subclass expose its view model as IBasePageViewModel.
 */
using Microsoft.UI.Xaml.Controls;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.Views.Pages.Base
{
    public abstract class BasePage : Page, IBasePage
    {
        public abstract IBasePageViewModel ViewModel { get; }

        protected BasePage()
        {
        }
    }
}
