using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using WinClient.Presentation.Managers;
using WinRT;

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
            // Fails early if the process cannot host WinUI, before any XAML type is touched.
            XamlCheckProcessRequirements();

            ComWrappersSupport.InitializeComWrappers();

            var notificationManager = new NotificationManager();
            // Redirection is decided before the XAML application starts, so a secondary instance
            // exits without creating windows.
            if (!Bootstrapper.HandleRedirection())
            {
                Application.Start((p) =>
                {
                    // Lets async continuations in the app resume on the UI dispatcher thread.
                    var context = new DispatcherQueueSynchronizationContext(DispatcherQueue.GetForCurrentThread());
                    SynchronizationContext.SetSynchronizationContext(context);
                    new App(notificationManager);
                });
            }
        }
    }
}
