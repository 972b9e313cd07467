/*
 * Configures a data session: a session type mask, two 4-byte flags, video format, size and frame
 * rate, audio format, layout, rate and channels, and two UTF-8 caps strings.
 */
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseDataSessionConfig
{
	internal PulseDataSessionTypeMask session_type_mask;
	/// <summary>
	/// UnmanagedType.Bool makes both flags 4-byte Win32 BOOLs.
	/// </summary>
	[MarshalAs(UnmanagedType.Bool)] internal bool video_values_set;
	[MarshalAs(UnmanagedType.Bool)] internal bool audio_values_set;
	internal PulseMediaPixelFormat pixel_format;
	/// <summary>
	/// Embedded inline, so the width, height, numerator and denominator each take four bytes in
	/// place.
	/// </summary>
	internal PulseDimensions dimensions;
	internal PulseFramerate framerate;
	internal PulseMediaAudioFormat audio_format;
	internal PulseMediaAudioLayout audio_layout;
	internal uint audio_rate;
	internal uint audio_channels;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string audio_caps;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string video_caps;
}
