/*
 * Holds the list of layout SVG entries returned by a layout query, where each entry is a name and
 * description string pair.
 */
using System;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceControlLayoutSvgEntry
{
	/// <summary>
	/// Both strings are UTF-8 on the native side.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string name;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string desc;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceControlLayoutSvgsResponse
{
	/// <summary>
	/// Element count for the native array at list, as an unsigned 64-bit value.
	/// </summary>
	internal ulong list_size;
	internal IntPtr list;
}
