using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Everything that is related to creating or joining a conference.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulseRegistrationRequest
{
	/// <summary>
	/// Is a `virtual_auditorium`/`virtual_reception` or `conference` to register to.
	/// </summary>
	/// <remarks>
	/// This is mandatory.
	/// </remarks>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? alias;

	/// <summary>
	/// The host of the conference.
	/// </summary>
	/// <remarks>
	/// This is mandatory.
	/// </remarks>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? host;

	/// <summary>
	/// The username of the SSO user.
	/// </summary>
	/// <remarks>
	/// Required when requesting SSO for registration.
	/// </remarks>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? username;

	/// <summary>
	/// Password.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? password;

	/// <summary>
	/// Whether to use SSO for registration authentication.
	/// </summary>
	/// <remarks>
	/// This requires that SSO-callbacks have been configured.
	/// If SSO is configured, username is used.
	/// If authentication fails, username must be re-entered.
	/// </remarks>
	internal bool use_sso;
}
