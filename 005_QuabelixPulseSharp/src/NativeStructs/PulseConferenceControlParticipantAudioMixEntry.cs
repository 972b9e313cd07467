/*
 * Ties an audio mix name to a prominence flag.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceControlParticipantAudioMixEntry
{
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string mix_name;
	/// <summary>
	/// With no MarshalAs, this bool takes 4 bytes as a BOOL, unlike the one-byte flags used
	/// elsewhere.
	/// </summary>
	internal bool prominent;
}
