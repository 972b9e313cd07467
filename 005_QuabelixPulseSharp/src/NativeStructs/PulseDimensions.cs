/*
 * Holds a width and a height as two unsigned 32-bit values, 8 bytes in total.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseDimensions
{
	internal uint width;
	internal uint height;
}
