/*
 * Mirrors a native list as a raw pointer followed by a 64-bit element count.
 */
using System;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential)]
internal struct PulseAudioLevelMetasList
{
	internal IntPtr metas;
	internal UInt64 len;
}
