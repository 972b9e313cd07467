/*
 * Reports a layout change: the layout name, participant UUIDs as a counted native string array,
 * the requested layouts, two flags, and an optional pointer to presentation slot corners.
 */
using System;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceEventLayout
{
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string layout;

	/// <summary>
	/// A 32-bit count, unlike the 64-bit counts in most other lists here, so it must stay uint to
	/// keep the layout correct.
	/// </summary>
	internal uint participants_num;
	internal IntPtr participants; // char**

	/// <summary>
	/// Embedded inline, adding two string pointers to this struct.
	/// </summary>
	internal PulseConferenceEventRequestedLayout requested_layout;

	[MarshalAs(UnmanagedType.U1)] internal bool overlay_text_enabled;
	[MarshalAs(UnmanagedType.U1)] internal bool supports_pres_in_mix;
	internal IntPtr pres_slot_coords; // PulseConferenceEventLayoutPresSlotCoords*
}
