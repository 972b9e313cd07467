/*
 * Reports the connection status, a blocked flag and the current service type.
 */
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceStatusInfo
{
	internal PulseConnectionStatus status;
	/// <summary>
	/// U1 makes this one byte, matching a native C bool between two enum fields.
	/// </summary>
	[MarshalAs(UnmanagedType.U1)] internal bool is_blocked;
	internal PulseConferenceServiceType current_service_type;
}
