using System.Diagnostics.CodeAnalysis;
using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// List of all Identity Providers.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulseSSOProviderList
{
	/// <summary>
	/// Number of items in the array.
	/// </summary>
	internal int num;

	/// <summary>
	/// Pointer to array of SSO Providers.
	/// </summary>
	internal nint providers;

	/// <summary>
	/// There are two types of SSO requests.
	/// </summary>
	internal PulseSSORequestType request_type;

	/// <summary>
	/// Is this a reconnect with the same token.
	/// </summary>
	internal bool is_reconnect;
}
