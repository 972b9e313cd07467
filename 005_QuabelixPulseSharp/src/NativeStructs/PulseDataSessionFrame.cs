/*
 * Mirrors one frame: a pointer to an update config plus inline audio and video buffers, each made
 * of a data pointer and a size.
 */
using System;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseDataSessionFrame
{
	internal IntPtr update_config;
	internal PulseDataSessionFrameData audio;
	internal PulseDataSessionFrameData video;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseDataSessionFrameData
{
	internal IntPtr data;
	/// <summary>
	/// A signed 32-bit int, so one buffer can be described up to 2147483647 bytes.
	/// </summary>
	internal int data_size;
}
