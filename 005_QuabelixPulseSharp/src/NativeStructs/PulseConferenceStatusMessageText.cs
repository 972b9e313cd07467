/*
 * Carries a status message and its set time, both as UTF-8 strings.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceStatusMessageText
{
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string text;
	/// <summary>
	/// The time is kept as text, not as a number.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string set_time;
}
