using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// This structure defines what sorting instructions should be applied when searching for participants with PulsePostFindParticipants().
/// </summary>
[ExcludeFromCodeCoverage]
public struct PulseParticipantListSortingConfig
{
	/// <summary>
	/// Sorting Method.
	/// </summary>
	internal PulseParticipantListSortingOrder order;

	/// <summary>
	/// Whether to reverse the order of the list - only affects for ::PULSE_PARTICIPANT_LIST_SORTING_BY_NAME.
	/// </summary>
	[MarshalAs(UnmanagedType.I1)]
	internal bool reverse_order;

	/// <summary>
	/// Always place self (connected participant) in the list first.
	/// </summary>
	[MarshalAs(UnmanagedType.I1)]
	internal bool self_on_top;

	/// <summary>
	/// Place participants in the waiting room first.
	/// </summary>
	[MarshalAs(UnmanagedType.I1)]
	internal bool waiting_room_on_top;
}
