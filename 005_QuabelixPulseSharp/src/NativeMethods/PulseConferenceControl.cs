/*
 * Declares the pexpulse.dll entry points for conference control: reading status, participants and
 * layout images, locking, muting guests, changing the layout and managing breakout rooms. Each
 * call takes the native client handle first, uses the Cdecl convention and loads the library only
 * from the DllImportSearchPath.SafeDirectories locations. Queries that produce data write a native
 * pointer into a ref nint argument. That memory is outside the garbage collector, so callers hand
 * it back to the matching free function here once they have read it. Every call other than the
 * free functions returns a PulseErrorType status code.
 */
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeDelegates;
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.NativeMethods;

/// <summary>
/// The class is internal and static and holds no state, so each call acts only on the native client
/// that its handle points to.
/// </summary>
internal static class PulseConferenceControl
{
	// Control (Conferencing)
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_status(nint client, ref nint response);

	/// <summary>
	/// Takes the pointer written by pulse_conference_control_status. Free it exactly once, after
	/// the managed side has copied what it needs, because later reads would touch released native
	/// memory.
	/// </summary>
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern void pulse_conference_control_free_status_response(nint ptr);

	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern void pulse_conference_control_free_layout_svgs_response(nint ptr);

	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern void pulse_conference_control_free_message_text_response(nint ptr);

	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_lock(nint client);

	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_unlock(nint client);

	/// <summary>
	/// Passing response by ref lets the native side store the address of the participant data in
	/// the caller's variable. Check the returned PulseErrorType before reading that address.
	/// </summary>
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_participants(nint client, ref nint response);

	/// <summary>
	/// The request struct is marshalled by value for this call only, and the caller keeps ownership
	/// of it.
	/// </summary>
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_transform_layout(
		nint client,
		PulseConferenceControlTransformLayoutRequest request
	);

	/// <summary>
	/// MarshalAs I1 sends the flag as a single byte, matching a C bool. Without it, .NET would
	/// marshal a four-byte Win32 BOOL and the widths would disagree.
	/// </summary>
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_set_guests_can_unmute(nint client, [MarshalAs(UnmanagedType.I1)] bool guests_can_unmute);

	/// <summary>
	/// Writes a native pointer into response. Release it with
	/// pulse_conference_control_free_layout_svgs_response after reading.
	/// </summary>
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_layout_svgs(nint client, ref nint response);

	/// <summary>
	/// Both the request struct and response_room_id are passed by value, so the only result that
	/// comes back is the PulseErrorType.
	/// </summary>
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_breakout_create(
		nint client,
		PulseConferenceControlBreakoutsCreateRequest request,
		uint response_room_id
	);

	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_breakout_close(nint client, uint response_room_id);

	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_breakouts_empty(nint client);

	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_breakouts_buzz(nint client);

	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_breakouts_clearbuzz(nint client);

	/// <summary>
	/// Like pulse_conference_control_transform_layout, this passes its request struct by value. The
	/// status code is its only output.
	/// </summary>
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_breakouts_transfer_participants(
		nint client,
		PulseConferenceControlBreakoutsTransferRequest request
	);

	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_breakouts_leavebreakout(
		nint client
	);

	// This method will attempt to free a pulse conference's participant list. It will free this list
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern void pulse_conference_control_free_participant_list(
		ref PulseConferenceEventParticipantList list
	);

	// This method will attempt to free the whole pulse conference participant
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern void pulse_conference_control_free_participant_list(nint list);

	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_disconnect(nint client);

	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_mute_guests(nint client);

	/// <summary>
	/// This is the counterpart of pulse_conference_control_mute_guests. Both act through the client
	/// handle alone, unlike pulse_conference_control_set_guests_can_unmute, which takes a one-byte
	/// flag.
	/// </summary>
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_conference_control_unmute_guests(nint client);
}
