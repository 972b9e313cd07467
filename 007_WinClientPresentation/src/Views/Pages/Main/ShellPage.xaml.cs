/*
 * Hosts the main window's shell. The constructor binds the view model's navigation, interaction,
 * toast, splash and loading services to frames on this page, subscribes to messenger messages, and
 * sets up the custom title bar, window title and tray icon. Connection messages widen or narrow
 * the window and switch resizing, maximizing and title-bar interactive regions on or off. Closing
 * is turned into hiding the window or a request to leave the conference, unless the app is
 * shutting down. The Closed and raw window-message handlers are detached when the page unloads.
 */
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Helpers;
using WinClient.Presentation.ViewModels.Pages.Main;
using WinUIEx;
using WinUIEx.Messaging;

namespace WinClient.Presentation.Views.Pages.Main;

public sealed partial class ShellPage : Page
    , IRecipient<MainWindowToggledMessage>
    , IRecipient<ConnectionEstablishedMessage>
    , IRecipient<ConnectionTerminatedMessage>
{
    private readonly Windows.MainWindow window = null!;
    private readonly IAppResolver appResolver;
    private readonly IMessenger messenger;
    private readonly WindowManager windowManager;

    public ShellViewModel ViewModel { get; }

    public ShellPage(
        ShellViewModel viewModel
        , IAppResolver appResolver
        , IMessenger messenger
        , Core.Configuration.Settings settings
        , Core.Configuration.BrandSettings brandSettings)
    {
        this.appResolver = appResolver;
        this.window = appResolver.MainWindow;
        this.messenger = messenger;

        // Must run before the Init calls below, which need the named frames it creates.
        InitializeComponent();

        ViewModel = viewModel;
        ViewModel.NavigationService.Init(NavigationFrame);
        ViewModel.InteractionService.Init(InteractionFrame);
        ViewModel.ToastService.Init(ToastFrame);
        ViewModel.SplashService.Init(SplashFrame);
        ViewModel.LoadingService.Init(LoadingFrame);

        // Subscribes this page to every message type it implements IRecipient for.
        messenger.RegisterAll(this);

        this.window.ExtendsContentIntoTitleBar = true;
        this.window.SetTitleBar(AppTitleBar);
        this.window.Titlebar = AppTitleBar;
        this.window.Closed += MainWindow_Closed;
        this.window.CenterOnScreen();
        // Falls back to the brand name when no application name is configured.
        this.window.Title = settings.ApplicationName ?? brandSettings.Name;
        AppTitleBarText.Text = this.window.Title;
        TrayIcon.TaskbarIcon.ToolTipText = this.window.Title;
        TrayIcon.Title = "TrayIcon_PopupTitle".GetLocalized().FormatWith(this.window.Title);

        windowManager = WindowManager.Get(this.window);
        windowManager.WindowMessageReceived += WindowManager_WindowMessageReceived;
    }

    public void Receive(MainWindowToggledMessage message)
    {
        // The window is hidden only when visible and not in a conference; during a connection a
        // toggle always brings it to the front instead.
        if (window.Visible && !ViewModel.IsConnected)
        {
            window.Hide();
        }
        else
        {
            window.ActivateFull();
        }
    }

    public void Receive(ConnectionEstablishedMessage message)
    {
        // The same four elements are re-registered on each title-bar resize while connected,
        // through AppTitleBar_SizeChanged.
        this.window.SetInteractiveRegions(
            AppTitleBar
            , LeftPaddingColumn
            , RightPaddingColumn
            , AppTitleSystemButton
            );

        AppTitleBar.SizeChanged += AppTitleBar_SizeChanged;
        // Widens the window to 1132x670 and shifts it 250 left; ConnectionTerminated reverses
        // this, e.g. X=800 becomes 550 here and back to 800 there.
        var x = window.AppWindow.Position.X - 250;
        var y = window.AppWindow.Position.Y;
        window.MoveAndResize(x, y, 1132, 670);
        window.IsResizable = true;
        window.IsMaximizable = true;
    }

    public void Receive(ConnectionTerminatedMessage message)
    {
        window.UnsetInteractiveRegions();
        AppTitleBar.SizeChanged -= AppTitleBar_SizeChanged;
        // Restored to Normal first so a maximized window can be shrunk back to the fixed 631x670
        // size.
        window.WindowState = WinUIEx.WindowState.Normal;
        var x = window.AppWindow.Position.X + 250;
        var y = window.AppWindow.Position.Y;
        window.MoveAndResize(x, y, 631, 670);
        window.IsResizable = false;
        window.IsMaximizable = false;
    }

    #region Lifetime Eventhandling

    /// <summary>
    /// The page is loaded in the UI
    /// of the MainWindow.
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // The grid lives inside the NavigationView template, so the lookup is done on Loaded, once
        // the visual tree exists.
        NavigationView
            .FindDescendant<Grid>(g => g.Name == "PaneToggleButtonGrid")!
            .RequestedTheme = ElementTheme.Dark;
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        window.Closed -= MainWindow_Closed;
        windowManager.WindowMessageReceived -= WindowManager_WindowMessageReceived;

        // Detaching itself keeps this cleanup from running twice.
        Unloaded -= OnUnloaded;
    }

    private void MainWindow_Closed(object sender, Microsoft.UI.Xaml.WindowEventArgs args)
    {
        if (!appResolver.ShuttingDown)
        {
            // Marking the event handled keeps the window from closing.
            args.Handled = true;
            if (ViewModel.IsConnected)
            {
                /// We´ll be displaying the confirmation that the conference should be stopped.
                /// before exiting the app completely...
                messenger.Send(new ConferenceLeavedMessage(true));
            }
            else
            {
                /// Not currently in a conference, just hide the main window.
                window.Hide();
            }
        }
        else
        {
            // During shutdown the close goes through and the tray icon is released.
            TrayIcon.Dispose();
        }
    }
    #endregion

    private void WindowManager_WindowMessageReceived(object? sender, WindowMessageEventArgs e)
    {
        // Handled set to true blocks the double-click outside a conference, when the window is
        // also not maximizable.
        if (e.Message.MessageId == 0x00A3)
        {
            // Title bar double-click is only let through while in a conference.
            e.Handled = !ViewModel.IsConnected;
        }

        if (e.Message.MessageId == 126 /* Display Changed*/ )
        {
            // Sends both windows' monitor orientations together so receivers can compare them.
            var main = appResolver.MainWindow.GetMonitor();
            var presentation = appResolver.SendPresentationOverlayWindow.GetMonitor();
            messenger.Send(new OrientationChangedMessage(main.Orientation, presentation.Orientation));
        }
    }

    private void AppTitleBar_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Keeps the interactive regions aligned with the title bar's new layout.
        window.SetInteractiveRegions(AppTitleBar, LeftPaddingColumn, RightPaddingColumn, AppTitleSystemButton);
    }
}
