/*
 * At module load, calls the UndockedRegFreeWinRTCS initializer so that the Windows App Runtime is
 * loaded before other app code needs it.
 */
using System.Runtime.InteropServices.Marshalling;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;
using Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS;

namespace Microsoft.Windows.ApplicationModel.WindowsAppRuntime.Common
{
    internal class AutoInitialize
    {
        [ModuleInitializer]
        internal static void InitializeWindowsAppSDK() => global::Microsoft.Windows.Foundation.UndockedRegFreeWinRTCS.AutoInitialize.AccessWindowsAppSDK();
    }
}
