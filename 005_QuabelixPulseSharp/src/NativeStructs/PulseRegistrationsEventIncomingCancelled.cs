using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Information received for cancelled incoming calls.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulseRegistrationsEventIncomingCancelled
{
	/// <summary>
	/// Current date/time in seconds since 1 Jan 1970 00:00:00 UTC.
	/// </summary>
	internal ulong timestamp;

	/// <summary>
	/// Incoming call ID - unique identifier.
	/// </summary>
	internal uint incoming_call_id;

	/// <summary>
	/// Set to true if the caller hung up before accepting the call.
	/// </summary>
	internal bool cancelled;

	/// <summary>
	/// Conference alias/gatekeeper ID.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? conference_alias;

	/// <summary>
	/// Local alias of conference being called. May be NULL. For breakouts this is the main conference alias.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? local_alias;

	/// <summary>
	/// Display alias of remote (the caller) - "external" view. May be NULL.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? remote_alias;

	/// <summary>
	/// Display name of remote (the caller) - "remote" view. May be NULL.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? remote_display_name;

	/// <summary>
	/// Incoming call source type.
	/// </summary>
	internal PulseRegistrationIncomingCallSourceType source_type;
}
