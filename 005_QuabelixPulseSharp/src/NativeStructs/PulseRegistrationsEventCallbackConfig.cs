using System.Diagnostics.CodeAnalysis;
using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Structure containing callbacks for registration events.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulseRegistrationsEventCallbackConfig
{
	/// <summary>
	/// Function callback for registration event "incoming call".
	/// </summary>
	/// <remarks>
	/// This can be called together with a call to media pipeline callback_in_call to indicate client has changed from registered to connected.
	/// </remarks>
	internal PulseRegistrationsEventIncomingCallback registrations_event_incoming_callback;

	/// <summary>
	/// The context to pass to the callback.
	/// </summary>
	internal nint registrations_event_incoming_callback_user_context;

	/// <summary>
	/// Function callback for registration event "incoming call cancelled".
	/// </summary>
	internal PulseRegistrationsEventIncomingCancelledCallback registrations_event_incoming_cancelled_callback;

	/// <summary>
	/// The context to pass to the callback.
	/// </summary>
	internal nint registrations_event_incoming_cancelled_callback_user_context;
}
