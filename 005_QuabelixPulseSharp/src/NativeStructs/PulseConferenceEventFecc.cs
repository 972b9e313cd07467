/*
 * Carries one remote camera control event: an action, a direction value and a timeout.
 */
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceEventFecc
{
	internal PulseFeccActionType action;
	/// <summary>
	/// Stored as a single enum field, so any combined directions must fit within that enum's
	/// underlying type.
	/// </summary>
	internal PulseFeccMovementDirection movement_direction_mask;
	internal uint timeout_ms;
}
