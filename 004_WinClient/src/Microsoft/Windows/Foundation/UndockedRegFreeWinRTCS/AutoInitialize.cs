/*
 * Stores the app's base directory in a process environment variable, then asks the Windows App
 * Runtime to ensure it is loaded. The order matters because the variable is already set when the
 * load call runs.
 */
namespace Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS
{
    using System;
    using System.Runtime.InteropServices.Marshalling;
    using System.Runtime.CompilerServices;

    internal class AutoInitialize
    {
        internal static void AccessWindowsAppSDK()
        {
            Environment.SetEnvironmentVariable("MICROSOFT_WINDOWSAPPRUNTIME_BASE_DIRECTORY", AppContext.BaseDirectory);
            NativeMethods.WindowsAppRuntime_EnsureIsLoaded();
        }
    }
}
