/*
 * Custom entry point that prepares WinRT and XAML interop, registers the link schemes for
 * unpackaged runs, and starts the XAML application only when Bootstrapper.HandleRedirection
 * reports that this process is the one to keep running.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.Windows.AppLifecycle;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using WinClient.Core.Helpers;
using WinClient.Presentation.Managers;
using WinRT;
using WinClient.Domain.Constants;

namespace WinClient.Portal
{
    public static class Program
    {
        [DllImport("Microsoft.ui.xaml.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        private static extern void XamlCheckProcessRequirements();

        [STAThread]
        public static void Main(string[] args)
        {
            // Checks that the process meets the XAML framework's requirements before any XAML type
            // is used.
            XamlCheckProcessRequirements();

            ComWrappersSupport.InitializeComWrappers();

            var notificationManager = new NotificationManager();
            // Unpackaged runs have no package manifest to declare the link schemes, so they are
            // registered for this executable before any link is redirected.
            if (!RuntimeHelper.IsMSIX)
            {
                foreach (var scheme in new[] { Protocols.Quabelix, Protocols.QuabelixAuth, Protocols.QuabelixProvision })
                {
                    // Each scheme is tied to this executable, with its first icon resource as the
                    // display icon.
                    ActivationRegistrationManager.RegisterForProtocolActivation(scheme, $"{Environment.ProcessPath},0", "Quabelix", string.Empty);
                }
            }

            if (!Bootstrapper.HandleRedirection())
            {
                Application.Start((p) =>
                {
                    // Installing a dispatcher-queue synchronization context on the UI thread
                    // before App is constructed makes awaits resume on that thread.
                    var context = new DispatcherQueueSynchronizationContext(DispatcherQueue.GetForCurrentThread());
                    SynchronizationContext.SetSynchronizationContext(context);
                    new App(notificationManager);
                });
            }
        }
    }
}
