using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Quabelix.PulseSharp.NativeStructs;

/// Information about the current conference session.
[ExcludeFromCodeCoverage]
[SupportedOSPlatform("Windows")]
[SupportedOSPlatform("Linux")]
[SupportedOSPlatform("MacOS")]
internal struct PulseSessionInfo
{
	/// <summary>
	/// The name of the conference.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? conference_name;

	/// <summary>
	/// A conference alias of the conference. If \code NULL\endcode then no alias used to connect.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? conference_alias;

	/// <summary>
	/// The host name of the Conferencing Node hosting the conference.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? conference_server;

	/// <summary>
	/// The name of the breakout if it is a breakout or \code NULL\endcode.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? breakout_name;

	/// <summary>
	/// The description of the breakout if it is a breakout or \code NULL\endcode.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? breakout_description;
}
