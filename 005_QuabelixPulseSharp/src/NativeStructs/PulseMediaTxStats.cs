/*
 * Mirrors send statistics for one stream: timing, round-trip time, total and windowed counters,
 * bitrates, jitter, the encoding name, and video size and rate.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseMediaTxStats
{
	internal float ts_s;
	internal ulong first_rtp_activity;
	internal ulong last_rtp_activity;
	/// <summary>
	/// A 4-byte float placed between two ulongs, so padding follows it.
	/// </summary>
	internal float rtt_ms;
	internal ulong total_packets_sent;
	internal ulong total_packets_lost;
	internal float total_packets_lost_pct;
	internal ulong total_bytes;
	internal uint total_bitrate;
	internal float total_jitter_ms;
	internal float window_size;
	internal ulong windowed_packets_sent;
	internal ulong windowed_packets_lost;
	internal float windowed_packets_lost_pct;
	internal ulong windowed_bytes;
	internal uint windowed_bitrate;
	internal float windowed_jitter_ms;
	internal uint instant_bitrate;
	/// <summary>
	/// A UTF-8 char* that the marshaler converts, placed before the two uints and the double.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string encoding_name;
	internal uint width;
	internal uint height;
	internal double framerate;
}
