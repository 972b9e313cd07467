/*
 * Pairs a message content type with a UTF-8 payload string for sending.
 */
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseMessageRequest
{
	internal PulseConferenceMessageContentType content_type;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string payload;
}
