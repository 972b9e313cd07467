/*
 * Mirrors receive statistics for one stream. Cumulative total counters are followed by windowed
 * counters, then jitter buffer values, the encoding name, video size and rate, and face detection
 * data. The fields mix 4-byte floats and uints with 8-byte ulongs and doubles, so padding appears
 * where a wide field follows a narrow one. Reordering or resizing any field shifts every offset
 * after it.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseMediaRxStats
{
	/// <summary>
	/// A 4-byte float, so four bytes of padding follow before first_rtp_activity at offset 8.
	/// </summary>
	internal float ts_s;
	internal ulong first_rtp_activity;
	internal ulong last_rtp_activity;
	internal ulong total_packets_received;
	internal ulong total_packets_pushed;
	internal ulong total_packets_lost;
	/// <summary>
	/// Loss percentages are 4-byte floats stored next to their 64-bit counts, and each one is
	/// followed by padding before the next ulong.
	/// </summary>
	internal float total_packets_lost_pct;
	internal ulong total_packets_actual_lost;
	internal float total_packets_actual_lost_pct;
	internal ulong total_packets_late;
	internal ulong total_packets_duplicates;
	internal ulong total_rtx_received;
	internal ulong total_rtx_success;
	internal float total_rtx_rtt_ms;
	internal ulong total_bytes;
	internal uint total_bitrate;
	internal float total_jitter_ms;
	internal float window_size;
	internal ulong windowed_packets_received;
	internal ulong windowed_packets_pushed;
	internal ulong windowed_packets_lost;
	internal float windowed_packets_lost_pct;
	internal ulong windowed_packets_actual_lost;
	internal float windowed_packets_actual_lost_pct;
	internal ulong windowed_packets_late;
	internal ulong windowed_packets_duplicates;
	internal ulong windowed_rtx_received;
	internal ulong windowed_rtx_success;
	internal float windowed_rtx_rtt_ms;
	internal ulong windowed_bytes;
	internal uint windowed_bitrate;
	internal float windowed_jitter_ms;
	internal uint instant_bitrate;
	internal float jb_jitter_ms;
	internal uint jb_latency_ms;
	/// <summary>
	/// Converted from a UTF-8 char*, so this struct holds a pointer in the middle of plain numeric
	/// data.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string encoding_name;
	internal uint width;
	internal uint height;
	internal double framerate;
	/// <summary>
	/// Without MarshalAs this is a 4-byte BOOL.
	/// </summary>
	internal bool face_detection_enabled;
	internal uint no_face_duration_ms;
	internal uint non_movement_duration_ms;
	internal int num_faces;
}
