/*
 * Keeps the app's visual theme. InitializeAsync loads it from local settings, SetThemeAsync
 * applies a new theme to every open window and saves it, and SetRequestedThemeAsync pushes the
 * current Theme onto one window's root element and caption buttons. A UISettings subscription
 * reapplies caption button colours whenever the system colours change.
 */
using Windows.UI.ViewManagement;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Helpers;
using WinClient.Presentation.Windows.Base;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using CommunityToolkit.WinUI;

namespace WinClient.Presentation.Services
{
    public class ThemeSelectorService : IThemeSelectorService
    {
        private const string SettingsKey = "AppBackgroundRequestedTheme";

        private readonly ILocalSettingsService localSettingsService;
        private readonly IAppResolver appResolver;
        private readonly UISettings settings;
        private readonly DispatcherQueue dispatcherQueue;

        public ThemeSelectorService(ILocalSettingsService localSettingsService, IAppResolver appResolver)
        {
            this.localSettingsService = localSettingsService;
            this.appResolver = appResolver;
            // Captured here, so the service must be created on the UI thread for dispatches from
            // the colour-change handler to reach it.
            this.dispatcherQueue = DispatcherQueue.GetForCurrentThread();

            this.settings = new UISettings();
            this.settings.ColorValuesChanged += this.SettingsColorValuesChanged;
        }

        public VisualTheme Theme { get; private set; }

        public async Task InitializeAsync()
        {
            this.Theme = await this.LoadThemeFromSettingsAsync().ConfigureAwait(false);
        }

        public async Task SetThemeAsync(VisualTheme theme)
        {
            // Theme is set before the loop because SetRequestedThemeAsync reads it. The new value
            // is saved only after every window has been updated.
            this.Theme = theme;

            foreach (var window in this.appResolver.EnumerateWindows())
            {
                await this.SetRequestedThemeAsync(window).ConfigureAwait(false);
            }

            await this.SaveThemeInSettingsAsync(this.Theme).ConfigureAwait(false);
        }

        public Task SetRequestedThemeAsync(IBaseWindow window)
        {
            // Windows are cast to BaseWindow, so any other IBaseWindow implementation throws
            // InvalidCastException. A window whose content is not a FrameworkElement is left
            // unchanged.
            if (((BaseWindow)window).Content is FrameworkElement rootElement)
            {
                rootElement.RequestedTheme = this.Theme.ParseEnum<ElementTheme>();
                TitleBarHelper.ApplyThemeToCaptionButtons((BaseWindow)window);
            }

            return Task.CompletedTask;
        }

        private async Task<VisualTheme> LoadThemeFromSettingsAsync()
        {
            string? themeName = await this.localSettingsService.ReadSettingAsync<string>(SettingsKey).ConfigureAwait(false);
            // A null or unrecognised stored name makes Enum.TryParse fail, which leaves
            // VisualTheme.Default.
            if (Enum.TryParse(themeName, out VisualTheme cacheTheme))
            {
                return cacheTheme;
            }

            return VisualTheme.Default;
        }

        private async Task SaveThemeInSettingsAsync(VisualTheme theme)
        {
            await this.localSettingsService.SaveSettingAsync(SettingsKey, theme.ToString()).ConfigureAwait(false);
        }

        // This handles updating the caption button colors correctly when Windows system theme is changed by user while the app is open
        private void SettingsColorValuesChanged(UISettings sender, object args)
        {
            foreach (var window in this.appResolver.EnumerateWindows())
            {
                // This calls comes off-thread, hence we will need to dispatch it to current app's UI thread
                _ = this.dispatcherQueue.EnqueueAsync(() => TitleBarHelper.ApplyThemeToCaptionButtons((BaseWindow)window));
            }
        }
    }
}
