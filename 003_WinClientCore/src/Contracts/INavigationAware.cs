namespace WinClient.Core.Contracts;

/// <summary>
/// Told by the navigation service when its page is shown (with the navigation parameter) and left.
/// </summary>
public interface INavigationAware
{
    void OnNavigatedTo(object parameter);

    void OnNavigatedFrom();
}
