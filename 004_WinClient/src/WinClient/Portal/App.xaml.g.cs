using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.WinUI;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using Windows.ApplicationModel;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Networking.Connectivity;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using Quabelix.Logging;
using Quabelix.PulseSharp;
using Quabelix.PulseSharp.Internal.Extensions;
using WinClient.Core;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Exceptions;
using WinClient.Core.Helpers.Interop;
using WinClient.Core.Messages;
using WinClient.Presentation;
using WinClient.Presentation.Managers;
using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Presentation.ViewModels.Pages.Settings;
using WinClient.Presentation.Views.Pages.ConferencePreview;
using WinClient.Presentation.Views.Pages.Dialog;
using WinClient.Presentation.Views.Pages.ReceivePresentation;
using WinClient.Presentation.Views.Pages.SendPresentation;
using WinClient.Presentation.Windows;
using WinClient.Presentation.Windows.Base;

namespace WinClient.Portal
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    public partial class App : Application, IAppResolver
    {
        private static readonly string[] namespaces = { "Quabelix", "WinClient" };
        private static readonly Lazy<EulaWindow> eulaWindow = new (() => new EulaWindow());
        private static readonly Lazy<MainWindow> mainWindow = new (() => new MainWindow());
        private static readonly Lazy<SettingsWindow> settingsWindow = new (() => new SettingsWindow());
        private static readonly Lazy<ReceivePresentationWindow> receivePresentationWindow = new (() => new ReceivePresentationWindow());
        private static readonly Lazy<SendPresentationOverlayWindow> sendPresentationOverlayWindow = new (() => new SendPresentationOverlayWindow());
        private static readonly Lazy<SendPresentationControlsWindow> sendPresentationControlsWindow = new (() => new SendPresentationControlsWindow());
        private static readonly Lazy<ConferencePreviewWindow> conferencePreviewWindow = new (() => new ConferencePreviewWindow());
        private static readonly Lazy<DialogWindow> dialogWindow = new (() => new DialogWindow());

        private readonly Startup startup;

        private Timer? midnightTimer;

        public EulaWindow EulaWindow => eulaWindow.Value;

        public MainWindow MainWindow => mainWindow.Value;

        public SettingsWindow SettingsWindow => settingsWindow.Value;

        public ReceivePresentationWindow ReceivePresentationWindow => receivePresentationWindow.Value;

        public SendPresentationOverlayWindow SendPresentationOverlayWindow => sendPresentationOverlayWindow.Value;

        public SendPresentationControlsWindow SendPresentationControlsWindow => sendPresentationControlsWindow.Value;

        public ConferencePreviewWindow ConferencePreviewWindow => conferencePreviewWindow.Value;

        public DialogWindow DialogWindow => dialogWindow.Value;

        public bool ShuttingDown { get; private set; }

        /// <summary>
        /// Initializes the singleton application object.  This is the first line of authored code
        /// executed, and as such is the logical equivalent of main() or WinMain().
        /// </summary>
        public App(NotificationManager notificationManager)
        {
            InitializeComponent();

            startup = new Startup(services =>
            {
                services.AddSingleton<IAppResolver>(this);
                services.AddSingleton<INotificationManager>(notificationManager);
                services.AddSingleton<INativeWindowTracker, NativeWindowTracker>();
                services.AddSingleton<INativeWindowWatcher, NativeWindowWatcher>();
            });

            NetworkInformation.NetworkStatusChanged += NetworkInformationNetworkStatusChanged;

            SystemEvents.InvokeOnEventsThread(SubscribeToSystemEvents);

            SetMidnightTimer();

            UnhandledException += ApplicationUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;
            AppDomain.CurrentDomain.FirstChanceException += AppDomainFirstChanceException;
            AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;
            AppDomain.CurrentDomain.ProcessExit += AppDomainProcessExit;
        }

        private void SystemEventsTimeChanged(object? sender, EventArgs e)
        {
            SetMidnightTimer();
        }

        /// <summary>
        /// Check if the particular UI Window has been initialized.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <returns>True, if the window has loaded.</returns>
        /// <exception cref="WindowNotSupportedException"></exception>
        public bool IsWindowReady<T>()
            where T : IBaseWindow
        {
            return typeof(T) switch
            {
                var value when value == typeof(EulaWindow) => eulaWindow.IsValueCreated,
                var value when value == typeof(MainWindow) => mainWindow.IsValueCreated,
                var value when value == typeof(SettingsWindow) => settingsWindow.IsValueCreated,
                var value when value == typeof(ReceivePresentationWindow) => receivePresentationWindow.IsValueCreated,
                var value when value == typeof(SendPresentationOverlayWindow) => sendPresentationOverlayWindow.IsValueCreated,
                var value when value == typeof(SendPresentationControlsWindow) => sendPresentationControlsWindow.IsValueCreated,
                var value when value == typeof(ConferencePreviewWindow) => conferencePreviewWindow.IsValueCreated,
                var value when value == typeof(DialogWindow) => dialogWindow.IsValueCreated,
                _ => throw new WindowNotSupportedException(typeof(T)),
            };
        }

        /// <summary>
        /// Get the instance of the defined UI Window.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <returns>The <see cref="IBaseWindow"/>.</returns>
        /// <exception cref="WindowNotSupportedException"></exception>
        public IBaseWindow GetWindow<T>()
            where T : IBaseWindow
        {
            return typeof(T) switch
            {
                var value when value == typeof(EulaWindow) => EulaWindow,
                var value when value == typeof(MainWindow) => MainWindow,
                var value when value == typeof(SettingsWindow) => SettingsWindow,
                var value when value == typeof(ReceivePresentationWindow) => ReceivePresentationWindow,
                var value when value == typeof(SendPresentationOverlayWindow) => SendPresentationOverlayWindow,
                var value when value == typeof(SendPresentationControlsWindow) => SendPresentationControlsWindow,
                var value when value == typeof(ConferencePreviewWindow) => ConferencePreviewWindow,
                var value when value == typeof(DialogWindow) => DialogWindow,
                _ => throw new WindowNotSupportedException(typeof(T)),
            };
        }

        /// <summary>
        /// Get the instances of the UI Windows.
        /// </summary>
        /// <returns>The <see cref="IBaseWindow"/>s that are currently loaded.</returns>
        public IEnumerable<IBaseWindow> EnumerateWindows()
        {
            if (IsWindowReady<EulaWindow>())
            {
                yield return EulaWindow;
            }

            if (IsWindowReady<MainWindow>())
            {
                yield return MainWindow;
            }

            if (IsWindowReady<SettingsWindow>())
            {
                yield return SettingsWindow;
            }

            if (IsWindowReady<ReceivePresentationWindow>())
            {
                yield return ReceivePresentationWindow;
            }

            if (IsWindowReady<SendPresentationOverlayWindow>())
            {
                yield return SendPresentationOverlayWindow;
            }

            if (IsWindowReady<SendPresentationControlsWindow>())
            {
                yield return SendPresentationControlsWindow;
            }

            if (IsWindowReady<ConferencePreviewWindow>())
            {
                yield return ConferencePreviewWindow;
            }

            if (IsWindowReady<DialogWindow>())
            {
                yield return DialogWindow;
            }
        }

        /// <summary>
        /// Gets the window that is associated with the provided <see cref="WindowId"/>.
        /// </summary>
        /// <param name="windowId">The application window Id.</param>
        /// <returns>A <see cref="Window"/> that is assocated with the <paramref name="windowId"/>.</returns>
        /// <exception cref="WindowNotFoundException">If no <see cref="Window"/> is associated with <paramref name="windowId"/>.</exception>
        public Window GetWindowByAppWindowId(WindowId windowId)
        {
            foreach (IBaseWindow window in EnumerateWindows())
            {
                if (window is Window uiWindow)
                {
                    AppWindow appWindow = AppWindow.GetFromWindowId(uiWindow.AppWindow.Id);
                    if (appWindow?.Id == windowId)
                    {
                        return uiWindow;
                    }
                }
            }

            throw new WindowNotFoundException($"No Window found with AppWindowId {windowId.ToString()}.");
        }

        public async Task RequestShutdownAsync()
        {
            bool canShutdown = true;

            if (IsWindowReady<SettingsWindow>() && SettingsWindow.Visible)
            {
                canShutdown &= await startup.GetService<SettingsViewModel>().RequestCloseAsync().ConfigureAwait(true);
            }

            if (IsWindowReady<ReceivePresentationWindow>() && ReceivePresentationWindow.Visible)
            {
                canShutdown &= ReceivePresentationWindow.Content is ReceivePresentationPage page && await page.ViewModel.RequestCloseAsync().ConfigureAwait(true);
            }

            if (IsWindowReady<ConferencePreviewWindow>() && ConferencePreviewWindow.Visible)
            {
                canShutdown &= ConferencePreviewWindow.Content is ConferencePreviewPage content && await content.ViewModel.CloseAsync().ConfigureAwait(true);
            }

            if (IsWindowReady<DialogWindow>() && DialogWindow.Visible)
            {
                canShutdown &= DialogWindow.Content is DialogPage page && await page.ViewModel.RequestCloseAsync().ConfigureAwait(true);
            }

            // Only request the shutdown of the Shell ViewModel:
            // a) After others have requested shutdown
            // b) If the app has not been declined shutdown previously
            // c) If the main window was built (not while only the licence agreement is shown)
            if (canShutdown)
            {
                canShutdown &= !IsWindowReady<MainWindow>() || await startup.GetService<ShellViewModel>().RequestCloseAsync().ConfigureAwait(true);
            }

            if (canShutdown)
            {
                ShuttingDown = true;

                TryCloseWindow<ReceivePresentationWindow>();
                TryCloseWindow<SendPresentationControlsWindow>();
                TryCloseWindow<SendPresentationOverlayWindow>();
                TryCloseWindow<ConferencePreviewWindow>();
                TryCloseWindow<DialogWindow>();
                TryCloseWindow<SettingsWindow>();
                TryCloseWindow<MainWindow>();
                TryCloseWindow<EulaWindow>();

                UnsubscribeFromSystemEvents();

                startup.GetService<ILoggerFactory>().Create(GetType().Name).LogApplication("Shutting down");
            }
        }

        /// <summary>
        /// Invoked when the application is launched.
        /// </summary>
        /// <param name="args">Details about the launch request and process.</param>
        protected override void OnLaunched(LaunchActivatedEventArgs args)
        {
            startup.GetService<IActivationService>().LaunchAsync(args).ContinueWith(
                task => HandleExceptionAsync(task.Exception!, handle: null, unHandle: null, exit: true),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        private void MidnightTimerDayStarted(object? state)
        {
            // Job is to keep this timer alive and move the timer to the midnight tomorrow at the end of each day
            SetMidnightTimer();
        }

        private void NetworkInformationNetworkStatusChanged(object? sender)
        {
            // When the network status changes, what we're trying to determine is if the network has been lost, not changed
            bool networkAvailable = startup.GetService<INetworkService>().IsNetworkAvailable();

            startup.GetService<IMessenger>().Send(new NetworkLostMessage(!networkAvailable));
        }

        private void SystemEventsPowerModeChanged(object? sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend && IsWindowReady<MainWindow>())
            {
                MainWindow.DispatcherQueue.EnqueueAsync(() => startup.GetService<ShellViewModel>().DisconnectConferenceCommand.ExecuteAsync(true), DispatcherQueuePriority.Normal);
            }
        }

        /// <summary>
        /// Error handlers for first-chance, unhandled, and task exceptions.
        /// </summary>
        private void ApplicationUnhandledException(object sender, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e)
        {
            HandleExceptionAsync(e.Exception, handle: () => e.Handled = true, unHandle: () => e.Handled = false, exit: true);
        }

        private void TaskSchedulerUnobservedTaskException(object? sender, UnobservedTaskExceptionEventArgs e)
        {
            HandleExceptionAsync(e.Exception, handle: e.SetObserved, unHandle: null, exit: false);
        }

        private void AppDomainUnhandledException(object? sender, System.UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Exception ex)
            {
                HandleExceptionAsync(ex, handle: null, unHandle: null, exit: !e.IsTerminating);
            }
        }

        private void AppDomainFirstChanceException(object? sender, FirstChanceExceptionEventArgs e)
        {
            HandleFirstException(e.Exception);
        }

        private void AppDomainProcessExit(object? sender, EventArgs e)
        {
            startup.GetService<INotificationService>().Unregister();
        }

        private void SubscribeToSystemEvents()
        {
            SystemEvents.PowerModeChanged += SystemEventsPowerModeChanged;
            SystemEvents.TimeChanged += SystemEventsTimeChanged;
        }

        private void UnsubscribeFromSystemEvents()
        {
            SystemEvents.PowerModeChanged -= SystemEventsPowerModeChanged;
            SystemEvents.TimeChanged -= SystemEventsTimeChanged;
        }

        private void SetMidnightTimer()
        {
            // Set the timer to activate at next midnight.
            DateTime now = DateTime.Now;
            TimeSpan due = now.Date.AddDays(1) - now;

            midnightTimer?.Dispose();
            midnightTimer = new Timer(MidnightTimerDayStarted, null, due, Timeout.InfiniteTimeSpan);
        }

        private void TryCloseWindow<T>()
            where T : BaseWindow
        {
            if (IsWindowReady<T>())
            {
                ((BaseWindow)GetWindow<T>()).Close();
            }
        }

        private void HandleFirstException(Exception exception)
        {
            try
            {
                string? @namespace = exception.TargetSite?.DeclaringType?.Namespace;
                if (namespaces.Any(n => @namespace?.StartsWith(n, StringComparison.InvariantCulture) == true))
                {
                    startup.GetService<ILoggerFactory>().Create("FirstChanceException").Error(exception);
                }
            }
            catch
            {
                // Ignore.
                // We don't want the First-chance Exception handler causing additional exceptions.
            }
        }

        private async Task HandleExceptionAsync(Exception exception, Action? handle, Action? unHandle, bool exit)
        {
            try
            {
                handle?.Invoke();

                await startup.GetService<IErrorReporter>().ReportExceptionAsync(exception);
            }
            catch
            {
                User32.MessageBox("Quabelix Application Error", $"Something went wrong. {Environment.NewLine}Restart the app or contact support if necessary.");
                unHandle?.Invoke();

                if (exit)
                {
                    Environment.FailFast(exception.Message, exception);
                }
            }
        }
    }
}
