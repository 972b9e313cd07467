using System.Diagnostics.CodeAnalysis;
using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Settable configuration for connecting to a conference.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulseRegistrationStatusInfo
{
	/// <summary>
	/// The status of the connection.
	/// </summary>
	internal PulseConnectionStatus status;

	/// <summary>
	/// Time to next reconnection - 0 unless the next state is PULSE_CONNECTION_STATUS_DISCONNECTING.
	/// </summary>
	internal ulong next_reconnect_secs;
}
