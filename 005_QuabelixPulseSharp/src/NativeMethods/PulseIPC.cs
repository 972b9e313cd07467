/*
 * Declares the native named IPC channel calls. pulse_ipc_new takes a name and size and returns a
 * handle used for reading, cancelling and freeing. write_line addresses the channel by name only,
 * so it needs no handle.
 */
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeMethods;

internal static class PulseIPC
{
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint pulse_ipc_new(string name, uint size);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern void pulse_ipc_free(nint handle);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_ipc_write_line(string name, string line);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_ipc_read_line(nint handle, out nint line_out, nint len_out, uint wakeup_ms, uint timeout_ms);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_ipc_cancel_read(nint handle);
}
