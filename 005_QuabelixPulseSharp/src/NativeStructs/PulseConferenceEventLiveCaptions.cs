/*
 * Carries a caption text string and a finality flag.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceEventLiveCaptions
{
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string data;
	/// <summary>
	/// With no MarshalAs this bool is a 4-byte BOOL, so the struct is one pointer plus 4 bytes,
	/// padded.
	/// </summary>
	internal bool is_final;
}
