/*
 * Page navigation contract. Init hooks a frame, NavigateToAsync targets a page view model type
 * with an optional parameter and can clear history, and HasPage and HadPage query pages by
 * IBasePage type or by Type.
 */
using System;
using System.Threading.Tasks;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Core.Contracts.Visuals;

/// <summary>
/// The handler receives the page Type, and both the Navigated and Presented events use it.
/// </summary>
public delegate void NavigatedEventHandler(Type pageType);

public interface INavigationService
{
    event NavigatedEventHandler Navigated;

    event NavigatedEventHandler Presented;

    bool CanGoBack { get; }

    /// <summary>
    /// Initialize navigation (hook into global window).
    /// </summary>
    void Init(object frame);

    /// <summary>
    /// T is constrained to IBasePageViewModel, so navigation is addressed by view model rather than
    /// by page.
    /// </summary>
    Task<bool> NavigateToAsync<T>(object parameter = null, bool clearNavigation = false) where T : IBasePageViewModel;

    Task<bool> GoBackAsync();

    Task<bool> ResetAsync(bool exit = false);

    bool IsEmpty();

    bool HasPage<T>() where T : IBasePage;

    bool HasPage(Type pageType);

    bool HadPage<T>() where T : IBasePage;
}
