/*
 * Carries a received message as four UTF-8 strings plus a direct-message flag.
 */
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceEventMessageReceived
{
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string origin;
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string type;
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string payload;
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string uuid;

	/// <summary>
	/// With no MarshalAs this is a 4-byte BOOL, not a one-byte C bool.
	/// </summary>
	internal bool direct; // bool
}
