/*
 * Mirrors a participant list as a 64-bit count, a pointer and a 32-bit serial number.
 */
using System;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceEventParticipantList
{
	internal ulong participant_list_size;
	internal IntPtr participant_list;
	/// <summary>
	/// Comes after the pointer, so on 64-bit it is followed by padding that brings the size to 24
	/// bytes.
	/// </summary>
	internal uint serial;
}
