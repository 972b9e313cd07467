/*
 * Describes a breakout room's name, description, end action, end time and buzz settings.
 */
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceStatusBreakoutRoom
{
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string name;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string description;
	internal PulseConferenceStatusBreakoutRoomEndAction end_action;
	internal ulong end_time;
	/// <summary>
	/// Both flags lack MarshalAs, so each is marshaled as a 4-byte BOOL.
	/// </summary>
	internal bool guests_allowed_to_leave;
	internal bool buzz;
	internal ulong buzz_time;
}
