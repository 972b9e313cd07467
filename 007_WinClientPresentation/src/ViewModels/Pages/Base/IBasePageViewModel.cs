/*
 * Adds view lifecycle calls to a navigation-aware view model.
 */
using WinClient.Core.Contracts;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.ViewModels.Pages.Base;

public interface IBasePageViewModel : IBaseViewModel, INavigationAware
{
    Task OnViewLoadedAsync(BasePage view);
    /// <summary>
    /// Returns whether the view may close. The exit flag distinguishes an app exit from a normal
    /// close.
    /// </summary>
    Task<bool> RequestCloseViewAsync(bool exit);
    Task OnViewUnloadedAsync(BasePage view);
}
