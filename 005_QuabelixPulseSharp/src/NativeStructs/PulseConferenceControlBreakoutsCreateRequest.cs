/*
 * Describes a request to create a breakout room: a name, a duration, an end action, participants
 * given as a native array of strings, and a leave permission.
 */
using System;
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceControlBreakoutsCreateRequest
{
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string breakout_name;
	internal uint duration;
	internal PulseConferenceStatusBreakoutRoomEndAction end_action;
	/// <summary>
	/// Must equal the number of strings the transfer_participants array actually holds. The native
	/// side has no other way to know its length.
	/// </summary>
	internal ulong transfer_participants_num;
	internal IntPtr transfer_participants; //char **
	/// <summary>
	/// Without MarshalAs this bool is marshaled as a 4-byte BOOL.
	/// </summary>
	internal bool guests_allowed_to_leave;
}
