/*
 * Shows the EULA page in the window from the app resolver: the constructor makes the page's own
 * title bar element the window's title bar, centers the window and sets a localized title; loading
 * and activation then refresh that title bar.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinClient.Core.Configuration;
using WinClient.Presentation.ViewModels.Pages.Settings;
using WinClient.Presentation.Components;
using WinClient.Core.Extensions;
using WinClient.Presentation.Utilities.Helpers;
using WinUIEx;
using WinClient.Presentation.Windows;
using WinClient.Presentation.Utilities.Extensions;

namespace WinClient.Presentation.Views.Pages.Eula;

using Settings = global::WinClient.Core.Configuration.Settings;

public sealed partial class EulaPage
{
    /// <summary>
    /// Taken from the resolver so both event handlers act on the same window.
    /// </summary>
    private readonly EulaWindow window;
    public EulaPage(
        EulaViewModel viewModel,
        IAppResolver appResolver,
        IMessenger messenger,
        Settings settings,
        BrandSettings brandSettings)
    {
        window = appResolver.EulaWindow;
        InitializeComponent();
        ViewModel = viewModel;

        window.ExtendsContentIntoTitleBar = true;
        window.SetTitleBar(EulaTitleBar);

        window.Activated += EulaWindow_Activated;
        window.CenterOnScreen();

        // When settings.ApplicationName is null, the brand name fills the title's format
        // placeholder.
        window.Title = "Eula_WindowTitle".GetLocalized().FormatWith(settings.ApplicationName ?? brandSettings.Name);
        EulaTitleBarText.Text = window.Title;
    }

    public EulaViewModel ViewModel { get; }

    /// <summary>
    /// Occurs when the control has loaded.
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        TitleBarHelper.ResetTitleBar(window);
        // The returned task is not awaited, so loading continues after this handler returns.
        ViewModel.OnViewLoadedAsync();
    }

    private void EulaWindow_Activated(object sender, WindowActivatedEventArgs args)
    {
        window.Titlebar = EulaTitleBarText;
    }
}
