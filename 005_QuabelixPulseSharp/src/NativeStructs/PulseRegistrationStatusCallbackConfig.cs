using System.Diagnostics.CodeAnalysis;
using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Everything that is related to receiving incoming calls.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulseRegistrationStatusCallbackConfig
{
	/// <summary>
	/// Function pointer to update on the connection status.
	/// </summary>
	internal PulseRegistrationStatusInfoCallback func;

	/// <summary>
	/// Context passed to the callback.
	/// </summary>
	internal nint user_context;
}
