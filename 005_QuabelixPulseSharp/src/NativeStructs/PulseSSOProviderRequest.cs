using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeDelegates;
using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Single Single-Sign-On request.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulseSSOProviderRequest
{
	/// <summary>
	/// Provider is which Identity Provider is being used for authentication.
	/// </summary>
	internal PulseSSOProvider provider;

	/// <summary>
	/// HTTPS URL to be opend.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string? url;

	/// <summary>
	/// Callback function to check if the requester has aborted.
	/// </summary>
	internal PulseIsAborted is_aborted_func;

	/// <summary>
	/// Callback Context for the `is_aborted_func` callback.
	/// </summary>
	internal nint is_aborted_ctx;

	/// <summary>
	/// Authentication Method.
	/// </summary>
	internal PulseSSORequestType request_type;

	/// <summary>
	/// Is this a reconnect with the same token.
	/// </summary>
	[MarshalAs(UnmanagedType.U1)]
	internal bool is_reconnect;
}
