using System.Diagnostics.CodeAnalysis;
using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Token set for the PulseSSOProviderList.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulseSSOProviderSetToken
{
	/// <summary>
	/// Callback Function to Set sso token for the PulseSSOProviderList.
	/// </summary>
	internal PulseSSOProviderSetTokenFunc func;

	/// <summary>
	/// Callback Function to Set sso token for the PulseSSOProviderList.
	/// </summary>
	internal nint context;
}
