/*
 * Wraps a single UTF-8 UUID string. The native struct is therefore just one char*.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceEventParticipant
{
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string uuid;
}
