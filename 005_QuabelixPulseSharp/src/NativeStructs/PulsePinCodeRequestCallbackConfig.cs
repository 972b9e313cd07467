using System.Diagnostics.CodeAnalysis;
using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Everything that is related to creating or joining a conference.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulsePinCodeRequestCallbackConfig
{
	/// <summary>
	/// Request a join pin code.
	/// </summary>
	internal PulsePinCodeRequestCallback func;

	/// <summary>
	/// Context pointer passed to the callback.
	/// </summary>
	internal nint user_context;
}
