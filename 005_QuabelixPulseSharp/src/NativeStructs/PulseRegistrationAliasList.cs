using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

namespace Quabelix.PulseSharp.NativeStructs;

/// Data from a received xml registration response.
[ExcludeFromCodeCoverage]
[SupportedOSPlatform("Windows")]
[SupportedOSPlatform("Linux")]
[SupportedOSPlatform("MacOS")]
internal struct PulseRegistrationAliasList
{
	/// <summary>
	/// A list of all registration aliases.
	/// </summary>
	internal nint list;

	/// <summary>
	/// Size of list in number of elements.
	/// </summary>
	internal int size;
}
