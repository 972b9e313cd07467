/*
 * Mirrors a list of audio mix entries as a count followed by a pointer to pointers.
 */
using System;
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceControlParticipantAudioMixList
{
	internal ulong list_size;
	/// <summary>
	/// Each element is itself a pointer. To read entry i, first read the IntPtr at entries plus i
	/// times IntPtr.Size, then marshal the struct it points to.
	/// </summary>
	internal IntPtr entries; // PulseConferenceControlParticipantAudioMixEntry**
}
