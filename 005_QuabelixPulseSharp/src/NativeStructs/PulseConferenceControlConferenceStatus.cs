/*
 * Mirrors conference-wide status as one-byte flags and raw pointers to optional sub-records. The
 * U1 flags keep the native layout tight. On a 64-bit process the eight leading flags fill offsets
 * 0 to 7. The four pointers then sit at 8, 16, 24 and 32, the last two flags at 40 and 41, and
 * padding rounds the size up to 48. Adding or reordering a field shifts every offset after it.
 */
using System;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceControlConferenceStatus
{
	/// <summary>
	/// U1 marshals each bool as exactly one byte, matching a C bool, not the 4-byte default.
	/// </summary>
	[MarshalAs(UnmanagedType.U1)] internal bool locked;
	[MarshalAs(UnmanagedType.U1)] internal bool guests_muted;
	[MarshalAs(UnmanagedType.U1)] internal bool all_muted;
	[MarshalAs(UnmanagedType.U1)] internal bool presentation_allowed;
	[MarshalAs(UnmanagedType.U1)] internal bool started;
	[MarshalAs(UnmanagedType.U1)] internal bool live_captions_available;
	[MarshalAs(UnmanagedType.U1)] internal bool direct_media;
	[MarshalAs(UnmanagedType.U1)] internal bool breakout_rooms_supported;
	/// <summary>
	/// The four pointer fields are not followed during marshaling. A caller reads each pointee
	/// separately with Marshal.PtrToStructure, using the type named in the comment beside it.
	/// </summary>
	internal IntPtr breakout_room; // PulseConferenceStatusBreakoutRoom*
	internal IntPtr pinning_config; // PulseConferenceStatusPinningConfig*
	internal IntPtr message_text; // PulseConferenceStatusMessageText*
	internal IntPtr classification; // PulseConferenceClassificationInfo*
	[MarshalAs(UnmanagedType.U1)] internal bool guests_can_unmute;
	[MarshalAs(UnmanagedType.U1)] internal bool guests_can_present;
}
