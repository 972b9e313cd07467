using System.Runtime.InteropServices;

namespace WinClient.Core.Helpers;

public static class RuntimeHelper
{
    public static bool IsMSIX
    {
        get
        {
            int length = 0;
            // A zero length and no buffer only ask for the needed size. Any return other than
            // 15700 counts as a packaged install. Packages exist only on Windows (kernel32); elsewhere
            // (the Linux build and tests) the app counts as unpackaged.
            return OperatingSystem.IsWindows()
                && NativeHelper.Execute(() => NativeMethods.GetCurrentPackageFullName(ref length, null!)) != 15700L;
        }
    }

    private static class NativeMethods
    {
        [DllImport("kernel32.dll", EntryPoint = "GetCurrentPackageFullName", CharSet = CharSet.Unicode, SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        internal static extern int GetCurrentPackageFullName(ref int packageFullNameLength, [Out] char[] packageFullName);
    }
}
