/*
 * Links a numeric room id to one participant's UUID string.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceControlBreakoutsParticipantEntry
{
	internal uint room_id;
	/// <summary>
	/// The UTF-8 text is converted by the marshaler. It is not held as a raw pointer.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string participant_uuid;
}
