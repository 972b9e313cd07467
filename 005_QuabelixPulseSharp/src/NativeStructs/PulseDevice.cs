/*
 * Describes one media device, holding its name both as a UTF-8 pointer and as a fixed inline
 * buffer.
 */
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseDevice
{
	/// <summary>
	/// This bool and is_default have no MarshalAs, so each takes 4 bytes.
	/// </summary>
	internal bool on_list;
	internal PulseMediaType media_type;
	internal PulseMediaDirection media_direction;
	internal uint id;
	internal bool is_default;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string name;
	/// <summary>
	/// ByValTStr with CharSet.Ansi places 256 bytes inline. This leaves room for at most 255
	/// characters plus a terminator, and anything longer is cut off.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] internal string name_buf;
}
