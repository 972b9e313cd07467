/*
 * Pairs a video mix name with a double-precision timestamp.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceControlParticipantVideoMixEntry
{
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string mix_name;
	/// <summary>
	/// An 8-byte double follows the string pointer, so its position depends on pointer size and
	/// alignment.
	/// </summary>
	internal double timestamp;
}
