/*
 * Declares the app theme as an ElementTheme that can be loaded, changed and applied to a given
 * window.
 */
using Microsoft.UI.Xaml;
using WinClient.Presentation.Windows.Base;

namespace WinClient.Presentation.Services.Contracts;

public interface IThemeSelectorService
{
    ElementTheme Theme { get; }

    Task InitializeAsync();
    Task SetThemeAsync(ElementTheme theme);
    /// <summary>
    /// Applies the current theme to the BaseWindow it is given.
    /// </summary>
    Task SetRequestedThemeAsync(BaseWindow window);
}
