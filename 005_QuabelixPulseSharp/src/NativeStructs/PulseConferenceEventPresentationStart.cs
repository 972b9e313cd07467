/*
 * Carries three UTF-8 strings describing who started presenting.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceEventPresentationStart
{
	/// <summary>
	/// All three fields are char* on the native side. Their order must stay name, uri, uuid.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string presenter_name;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string presenter_uri;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string presenter_uuid;
}
