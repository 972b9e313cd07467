/*
 * Fetches a native statistics snapshot for a client over an unsigned window size, with
 * conceal_resets forwarded as a bool. The result comes back as a pointer, which
 * pulse_media_stats_free accepts.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeMethods;

internal static class PulseMediaStatistics
{
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint pulse_media_stats_get(nint client, uint window_size, bool conceal_resets);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern void pulse_media_stats_free(nint stats);
}
