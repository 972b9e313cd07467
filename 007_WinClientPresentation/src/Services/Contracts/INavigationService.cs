/*
 * Declares page navigation keyed by view-model type over a XAML Frame.
 */
using Microsoft.UI.Xaml.Navigation;
using WinClient.Presentation.ViewModels.Pages.Base;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Services.Contracts;

public interface INavigationService
{
    event NavigatedEventHandler Navigated;
    /// <summary>
    /// Uses the same handler type as Navigated.
    /// </summary>
    event NavigatedEventHandler Presented;

    bool CanGoBack { get; }
    Frame Frame { get; set; }

    /// <summary>
    /// T must be a page view model. When clearNavigation is true, the request is to drop the back
    /// history.
    /// </summary>
    Task<bool> NavigateToAsync<T>(object parameter = null, bool clearNavigation = false) where T : IBasePageViewModel;

    Task<bool> GoBackAsync();

    /// <summary>
    /// The exit flag matches the one in RequestCloseViewAsync.
    /// </summary>
    Task<bool> ResetAsync(bool exit = false);
}
