/*
 * Runs a native call delegate, then reads the thread's last Win32 error and throws it as a
 * Win32Exception. The error is only set by imports declared with SetLastError = true. The
 * TryExecute forms swallow any exception instead of throwing.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WinClient.Core.Helpers;

public static class NativeHelper
{
    public static T Execute<T>(Func<T> nativeAction)
    {
        var result = nativeAction();
        int errCode = Marshal.GetLastWin32Error();
        if (errCode != 0)
        {
            throw new Win32Exception(errCode);
        }
        return result;
    }

    public static T? TryExecute<T>(Func<T> nativeAction) where T : struct
    {
        try
        {
            return Execute(nativeAction);
        }
        catch (Exception)
        {
            // Any exception gives null, the default of the nullable T?, so callers must treat null
            // as failure.
            return default;
        }
    }

    public static void Execute(Action nativeAction)
    {
        nativeAction();
        int errCode = Marshal.GetLastWin32Error();
        if (errCode > 0)
        {
            throw new Win32Exception(errCode);
        }
    }

    public static void TryExecute(Action nativeAction)
    {
        try
        {
            Execute(nativeAction);
        }
        catch (Exception) { }
    }
}
