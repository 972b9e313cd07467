/*
 * Nests the requested layout for the primary screen, which gives separate chair and guest layout
 * names.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceEventRequestedLayout
{
	/// <summary>
	/// Embedded by value, so this outer struct is simply the two string pointers of the inner one.
	/// </summary>
	internal PulseConferenceEventRequestedLayoutPrimaryScreen primary_screen;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceEventRequestedLayoutPrimaryScreen
{
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string chair;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string guest;
}
