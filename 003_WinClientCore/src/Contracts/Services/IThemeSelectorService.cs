/*
 * Holds the current VisualTheme, sets a new one, and applies the requested theme to a given
 * IBaseWindow.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.Contracts.Services;

public interface IThemeSelectorService
{
    VisualTheme Theme { get; }

    Task InitializeAsync();

    Task SetThemeAsync(VisualTheme theme);

    Task SetRequestedThemeAsync(IBaseWindow window);
}
