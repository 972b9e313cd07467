/*
 * Stores a rate as a fraction of two unsigned 32-bit values. For example, 30000 over 1001 is about
 * 29.97.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseFramerate
{
	internal uint numerator;
	internal uint denominator;
};
