using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Function pointer to provide a PIN code for a PIN code protected conference.
/// </summary>
[ExcludeFromCodeCoverage]
[SupportedOSPlatform("Windows")]
[SupportedOSPlatform("Linux")]
[SupportedOSPlatform("MacOS")]
internal struct PulseSetPinCode
{
	/// <summary>
	/// Func.
	/// </summary>
	internal PulseSetPinCodeFunc func;

	/// <summary>
	/// Context used with func.
	/// </summary>
	internal nint user_context;
}
