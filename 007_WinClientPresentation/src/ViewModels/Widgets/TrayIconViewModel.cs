using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Quabelix.Logging;
using WinClient.Core.Configuration;
using WinClient.Core.Messages;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using Windows.System;

namespace WinClient.Presentation.ViewModels.Widgets;

/// <summary>
/// View model for the <see cref="Views.Widgets.TrayIcon" />.
/// </summary>
public partial class TrayIconViewModel : BaseViewModel
{
    private readonly IMessenger messenger;
    private readonly IAppResolver appResolver;
    private readonly LocalSettings localSettings;
    private readonly IServiceProvider serviceProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="TrayIconViewModel" /> class.
    /// </summary>
    /// <param name="messenger">The message bus for this view model.</param>
    /// <param name="appResolver">The app resolver for this view model.</param>
    /// <param name="localSettings">The settings for the application.</param>
    /// <param name="serviceProvider">The service provider for the application.</param>
    /// <param name="loggerFactory">The logger factory for this view model.</param>
    public TrayIconViewModel(
        IMessenger messenger,
        IAppResolver appResolver,
        LocalSettings localSettings,
        IServiceProvider serviceProvider,
        ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.messenger = messenger;
        this.appResolver = appResolver;
        this.localSettings = localSettings;
        this.serviceProvider = serviceProvider;
    }

    /// <summary>
    /// Sends a message to toggle the main window.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanShowHideWindow))]
    [InterceptCommand]
    private void ShowHideWindow()
    {
        // The window itself handles the toggle message, so this view model does not hold a
        // reference to the window.
        messenger.Send(new MainWindowToggledMessage());
    }

    /// <summary>
    /// Launches the local application data folder.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private async Task OpenAppDataAsync()
    {
        // The folder opens in the system shell, and the returned success flag is ignored.
        await Launcher.LaunchFolderPathAsync(localSettings.ApplicationDataFolderPath);
    }

    /// <summary>
    /// Initiates the application shutdown process.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private async Task ExitApplicationAsync()
    {
        // Shutdown is left to the app resolver, so the tray does not close windows itself.
        await appResolver.RequestShutdownAsync();
    }

    /// <summary>
    /// Show/hide is unavailable while the shell is sharing. This is only checked again when the
    /// command's CanExecute is re-queried.
    /// </summary>
    private bool CanShowHideWindow()
    {
        // Resolved on each check rather than injected. GetRequiredService throws if ShellViewModel
        // is not registered.
        var shellViewModel = serviceProvider.GetRequiredService<Pages.Main.ShellViewModel>();
        return !shellViewModel.IsSharing;
    }
}
