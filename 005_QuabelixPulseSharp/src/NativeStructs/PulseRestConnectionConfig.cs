using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Everything that is related to creating or joining a conference.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulseRestConnectionConfig
{
	/// <summary>
	/// The Conferencing Node address.
	/// </summary>
	/// <remarks>
	/// This is mandatory.
	/// </remarks>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? server_address;

	/// <summary>
	/// The display name of the client after connecting to the conference.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? display_name;

	/// <summary>
	/// The conference name.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? conference_name;

	/// <summary>
	/// The PIN code used when the conference requires a PIN code to be accepted.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? pin_code;
}
