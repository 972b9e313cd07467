/*
 * Mirrors a native list with the count placed before the pointer. This is the reverse of some
 * other list structs here, so keep this order.
 */
using System;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential)]
internal struct PulseConferenceAudioMixersList
{
	internal ulong audio_mixers_list_size;
	internal IntPtr audio_mixers_list;
}
