using System.Threading.Tasks;
using WinClient.Core.Contracts;

namespace WinClient.Presentation.ViewModels.Pages.Base;

/// <summary>
/// Lifecycle order: loaded, then a close request before unload, then unloaded.
/// </summary>
public interface IBasePageViewModel : IBaseViewModel, INavigationAware
{
    /// <summary>
    /// Triggered on Page.Loaded event.
    /// </summary>
    Task OnViewLoadedAsync();

    /// <summary>
    /// Triggered before Page.Unloaded event.
    /// </summary>
    Task<bool> RequestCloseViewAsync(bool exit);

    /// <summary>
    /// Triggered on Page.Unloaded event.
    /// </summary>
    Task OnViewUnloadedAsync();
}
