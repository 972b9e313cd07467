/*
 * Keeps the app to a single running instance and routes its activations. Program calls
 * HandleRedirection before starting XAML. A second launch or link activation is redirected to the
 * instance registered under AppDefaults.InstanceKey, and the second process is told to exit, while
 * the first instance subscribes to Activated. When another process later redirects into it,
 * AppInstanceActivated brings the windows forward and passes the link to the main window's shell
 * page, or rejects it while only the EULA window is ready. All work that touches window content is
 * queued onto that window's dispatcher queue.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Windows.ApplicationModel.Activation;
using Microsoft.UI.Xaml;
using Microsoft.Windows.AppLifecycle;
using WinClient.Presentation;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Windows;
using WinClient.Presentation.Windows.Base;
using WinClient.Presentation.Views.Pages.Eula;
using WinClient.Core.Contracts;
using WinClient.Core.Helpers.Interop;
using Quabelix.PulseSharp.Api;
using WinClient.Presentation.Views.Pages.Main;
using Quabelix.PulseSharp.Internal.Extensions;
using WinClient.Presentation.ViewModels.Pages.Base;
using CommunityToolkit.WinUI;
using WinClient.Domain.Constants;

namespace WinClient.Portal
{
    public static class Bootstrapper
    {
        /// <summary>
        /// Returns true when the calling process should exit without starting the UI, and false
        /// when it should go on to start the application. Only launch, startup-task and protocol
        /// activations are routed; any other kind falls through to false.
        /// </summary>
        public static bool HandleRedirection()
        {
            var instance = AppInstance.GetCurrent();
            var activationArgs = instance.GetActivatedEventArgs();

            if (instance.KindOf(ExtendedActivationKind.Launch, ExtendedActivationKind.StartupTask))
            {
                if (TryRedirectActivation(activationArgs))
                {
                    return true;
                }

                // Only the instance that owns the key subscribes, so redirected activations from
                // later processes arrive here.
                instance.Activated += AppInstanceActivated;
            }
            else if (instance.KindOf(ExtendedActivationKind.Protocol))
            {
                if (TryRedirectActivation(activationArgs))
                {
                    // The handler in the owning instance ignores the auth scheme, so the sign-in
                    // callback is forwarded from this short-lived process instead.
                    if (activationArgs.HasProtocol(Protocols.QuabelixAuth))
                    {
                        HandleSSORequest((IProtocolActivatedEventArgs)activationArgs.Data);
                    }

                    return true;
                }

                // Reaching here means no other instance exists. A fresh process started by any
                // other scheme, such as the auth callback, exits instead of opening the app.
                if (!activationArgs.HasProtocol(Protocols.Quabelix) && !activationArgs.HasProtocol(Protocols.QuabelixProvision))
                {
                    return true;
                }

                instance.Activated += AppInstanceActivated;
            }
            else if (instance.KindOf(ExtendedActivationKind.AppNotification))
            {
            }

            return false;
        }

        /// <summary>
        /// Runs in the owning instance for each redirected activation. Links are acted on only once
        /// the main window is ready. With only the EULA window ready, app and provisioning links
        /// are logged as rejected; otherwise the activation just brings windows forward.
        /// </summary>
        private static void AppInstanceActivated(object? sender, AppActivationArguments e)
        {
            BringApplicationToFront();

            if (IsMainWindowInitialized())
            {
                if (e.HasProtocol(Protocols.Quabelix))
                {
                    HandleMeetingLinkRequest((IProtocolActivatedEventArgs)e.Data);
                }
                else if (e.HasProtocol(Protocols.QuabelixProvision, query => query.StartsWith("?data=")))
                {
                    HandleUserProvisionLinkRequest((IProtocolActivatedEventArgs)e.Data);
                }
                else if (e.HasProtocol(Protocols.QuabelixProvision, query => !query.StartsWith("?data=")))
                {
                    HandleAdminProvisionLinkRequest((IProtocolActivatedEventArgs)e.Data);
                }
            }
            else if (IsEulaWindowInitialized())
            {
                if (e.HasProtocol(Protocols.Quabelix) || e.HasProtocol(Protocols.QuabelixProvision))
                {
                    RejectProtocolLinkRequest((IProtocolActivatedEventArgs)e.Data);
                }
            }
        }

        private static bool TryRedirectActivation(AppActivationArguments activationArgs)
        {
            var appInstance = AppInstance.FindOrRegisterForKey(AppDefaults.InstanceKey);
            if (!appInstance.IsCurrent)
            {
                RedirectActivationTo(appInstance, activationArgs);

                return true;
            }

            return false;
        }

        private static void RedirectActivationTo(AppInstance appInstance, AppActivationArguments activationArgs)
        {
            // The semaphore blocks the caller until the background task has finished the redirect,
            // so the process doesn't exit before the owning instance has received the arguments.
            var signal = new Semaphore(initialCount: 0, maximumCount: 1);

            /*
             * Do not run on the UI thread.
             */
            Task.Run(() =>
            {
                appInstance.RedirectActivationToAsync(activationArgs).AsTask().Wait();
                _ = signal.Release();
            });

            _ = signal.WaitOne();
        }

        private static bool IsMainWindowInitialized()
        {
            return ((IAppResolver)Application.Current).IsWindowReady<MainWindow>();
        }

        private static bool IsEulaWindowInitialized()
        {
            return ((IAppResolver)Application.Current).IsWindowReady<EulaWindow>();
        }

        private static void BringApplicationToFront()
        {
            foreach (BaseWindow window in ((IAppResolver)Application.Current).EnumerateWindows())
            {
                _ = window.DispatcherQueue.EnqueueAsync(() =>
                {
                    // The main window is activated even when hidden; other windows are activated
                    // only if already visible.
                    if (window is MainWindow || window.Visible)
                    {
                        window.ActivateFull();
                        return;
                    }
                });
            }
        }

        private static void HandleSSORequest(IProtocolActivatedEventArgs activatedArgs)
        {
            // The full URI text is written through PulseCommunication, and a false result shows a
            // native message box instead of failing silently.
            if (!(bool)PulseCommunication.WriteLine(activatedArgs.Uri.ToString()))
            {
                User32.MessageBox("Quabelix Application Error", $"Something went wrong. {Environment.NewLine}SSO Request could not be forwarded.");
            }
        }

        private static void HandleMeetingLinkRequest(IProtocolActivatedEventArgs activatedArgs)
        {
            var meetingLink = activatedArgs.Uri.ToString();
            var appResolver = (IAppResolver)Application.Current;

            _ = appResolver.MainWindow.DispatcherQueue.EnqueueAsync(() =>
            {
                // The main window's content is taken to be a ShellPage, and the command is started
                // but not awaited.
                var shellPage = (ShellPage)appResolver.MainWindow.Content;
                _ = shellPage.ViewModel.LinkMeetingCommand.ExecuteAsync(meetingLink);
            });
        }

        private static void HandleUserProvisionLinkRequest(IProtocolActivatedEventArgs activatedArgs)
        {
            var provisionLink = activatedArgs.Uri.ToString();
            var appResolver = (IAppResolver)Application.Current;

            _ = appResolver.MainWindow.DispatcherQueue.EnqueueAsync(() =>
            {
                var shellPage = (ShellPage)appResolver.MainWindow.Content;
                _ = shellPage.ViewModel.LinkUserProvisioningCommand.ExecuteAsync(provisionLink);
            });
        }

        private static void HandleAdminProvisionLinkRequest(IProtocolActivatedEventArgs activatedArgs)
        {
            var provisionLink = activatedArgs.Uri.ToString();
            var appResolver = (IAppResolver)Application.Current;

            _ = appResolver.MainWindow.DispatcherQueue.EnqueueAsync(() =>
            {
                var shellPage = (ShellPage)appResolver.MainWindow.Content;
                // Admin provisioning links are not applied once the main window exists; the link
                // is only logged as a failure.
                shellPage.ViewModel.Logger.LogApplicationFailure(
                    "Unable to provision the configuration for the link \"{0}\". {1}", new object[]
                    {
                        provisionLink,
                        "Provisioning can't be applied after the user launches the application for the first time.",
                    }
                );
            });
        }

        private static void RejectProtocolLinkRequest(IProtocolActivatedEventArgs activatedArgs)
        {
            var protocolLink = activatedArgs.Uri.ToString();
            var appResolver = (IAppResolver)Application.Current;

            // This goes through the EULA page's logger because the main window isn't ready yet.
            _ = appResolver.EulaWindow.DispatcherQueue.EnqueueAsync(() =>
            {
                var eulaPage = (EulaPage)appResolver.EulaWindow.Content;
                eulaPage.ViewModel.Logger.LogApplicationFailure(
                    "Unable to perform the operation for the link \"{0}\". {1}", new object[]
                    {
                        protocolLink,
                        "The operation can't proceed while EULA Window is open.",
                    }
                );
            });
        }
    }
}
