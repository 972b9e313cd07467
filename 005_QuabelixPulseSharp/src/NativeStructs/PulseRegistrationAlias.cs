using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

/// Data from a received xml registration response.
[ExcludeFromCodeCoverage]
public struct PulseRegistrationAlias
{
	/// <summary>
	/// Type.
	/// </summary>
	internal PulseRegistrationAliasType type;

	/// <summary>
	/// Configured Alias/Gatekeeper ID of VMR.
	/// </summary>
	[field: MaybeNull]
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string alias;

	/// <summary>
	/// Alias description of VMR.
	/// </summary>
	[field: MaybeNull]
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string description;
}
