using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeMethods;

/// <summary>
/// Wraps the native lookup for text describing a PulseErrorType. It returns a raw pointer, which
/// the caller converts to a string.
/// </summary>
internal static class PulseError
{
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint pulse_strerror(PulseErrorType err);
}
