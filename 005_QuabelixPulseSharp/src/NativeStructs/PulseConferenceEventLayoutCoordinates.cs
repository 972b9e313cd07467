/*
 * Represents one point as two unsigned 64-bit values, 16 bytes in total.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceEventLayoutCoordinates
{
	internal ulong x; // uint64
	internal ulong y; // uint64
}
