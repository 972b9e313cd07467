/*
 * Describes the streaming part of a layout request: a UTF-8 layout name plus three flags passed by
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceControlTransformLayoutRequestSectionStreaming
{
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string layout;
	/// <summary>
	/// SysInt states explicitly that this is a pointer-sized native int, which is also the default
	/// for IntPtr. The pointed-to flag must stay valid while the call runs.
	/// </summary>
	[MarshalAs(UnmanagedType.SysInt)] internal IntPtr waiting_screen_enabled; // bool*
	[MarshalAs(UnmanagedType.SysInt)] internal IntPtr plus_n_pip_enabled; // bool*
	[MarshalAs(UnmanagedType.SysInt)] internal IntPtr indicators_enabled; // bool*
}
