/*
 * Lays out one audio level sample as a single byte followed by an int.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseAudioLevelMeta
{
	/// <summary>
	/// With sequential layout, three padding bytes follow this byte, so voice_activity sits at
	/// offset 4 and the struct is 8 bytes.
	/// </summary>
	internal byte level; //uint8
	internal int voice_activity;
}
