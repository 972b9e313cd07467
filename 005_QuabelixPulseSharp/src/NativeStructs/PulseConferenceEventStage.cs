/*
 * Mirrors the stage: a 32-bit speaker count and a pointer to a contiguous array of speaker
 * records.
 */
using System;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceEventStage
{
	internal uint speakers_num;
	/// <summary>
	/// Entry i lives at speakers plus i times Marshal.SizeOf of the speaker struct. On 64-bit that
	/// size is 24: a uint at 0, the string at 8 and the byte at 16, padded.
	/// </summary>
	internal IntPtr speakers; // PulseConferenceEventStageSpeaker*
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceEventStageSpeaker
{
	internal uint stage_index;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string participant_uuid;
	internal byte vad;
}
