namespace WinClient.Presentation.ViewModels.Pages.Base;

/// <summary>
/// Page behind <see cref="Controls.Pages.Base.BasePageControl"/>
/// </summary>
public interface IBasePage
{
    /// <summary>
    /// The page exposes its view model read-only.
    /// </summary>
    public IBasePageViewModel ViewModel { get; }
}
