using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeDelegates;
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.NativeMethods;

/// <summary>
/// Session-lifecycle entry points: create and free clients, connect and disconnect, mute, query
/// session state, and send messages. Any handle created here must eventually be passed to
/// pulse_free exactly once.
/// </summary>
internal static class PulseConnect
{
	// pulse_new will initialize a new Pulse client for use.
	//
	// Returns a pointer to new Pulse client session on success; nullptr on failure.
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern nint pulse_new();

	// pulse_new_with_internal_sso_handling will initialize a new Pulse client for use.
	//
	// Directory containing CEF files can be specified like this:
	// char * argv[] = { "--framework-dir-path=../lib/Chromium Embedded Framework.framework" };
	//
	// If your program is launched as a child of a CEF program, and CEF is already initialized in the parent process - 
	// calling pulse_new will detect this, invoke the given callback, and thereafter continue using the
	// existing CEF instance in the parent process without any further initialization, etc. In this case the parameters
	// _argc and _argv are ignored.
	//
	// Returns a pointer to new Pulse client session on success; nullptr on failure.
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern nint pulse_new_with_internal_sso_handling(
		int argc,
		[MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[]? argv,
		PulseSSOProviderSelectionCallback? selection_callback,
		nint selection_callback_user_context
	);

	// Frees memory used by a Pulse client. Use it to free instance created with pulse_new.
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern void pulse_free(nint client);

	// Lets pulse start connecting to an exchange / conference server with supplied connection parameters.
	// This function is an asynchronous function, and you provide a pointer to a callback function that will be
	// invoked when the operation finishes.
	//
	// The _client must be a pointer to a valid pulse instance that has been allocated via pulse_new() before calling
	// this function.
	//
	// The 'connection_params' argument is a PulseRestConnectionConfig struct containing the information
	// needed to connect. Callback and all string parameters must be allocated by the user and the strings do
	// not seize ownership of their memory. The pointers are only guaranteed to be valid for the duration of
	// the call to pulse_connect, so if you want to use them in an async manner you must store their contents
	// in copies.
	//
	// Returns PULSE_SUCCESS on success (meaning the connection has been initiated, this does NOT mean that
	//   the client is connected, only that the request has been made).
	// Others on failure (including PULSE_ERROR_CONFIGURATION_FAILED if the parameters are invalid).
	// PULSE_ERROR_ALREADY_INITIALIZED if a connection is already ongoing or the client is already connected.
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_connect_with_rest_async(
		nint client,
		PulseRestConnectionConfig connection_params,
		PulseAsyncOperationResultCallbackConfig result_callback_config,
		PulseOperationProgressCallbackConfig progress_callback_config
	);

	// Returns the maximum bitrate allowed for this session
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern uint pulse_get_max_bitrate(nint client);

	// Allows to set a maximum bitrate for the session (in bits per second)
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern void pulse_set_max_bitrate(nint client, uint max_bps);

	// Check if the client is connected.
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[return: MarshalAs(UnmanagedType.I1)]
	internal static extern bool pulse_is_connected(nint client);

	// Disconnect the session to the conference server.
	// This function is an asynchronous function, and you provide a pointer to a callback function that will be
	// invoked when the operation finishes.
	// Returns PULSE_SUCCESS on success (meaning the disconnect has been initiated, this does NOT mean that
	//   the client is disconnected, only that the request has been made).
	// Others on failure.
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_disconnect(
		nint client,
		PulseOperationProgressCallbackConfig progress_callback_config
	);

	// Disconnect the session to the conference server.
	// This function is an asynchronous function, and you provide a pointer to a callback function that will be
	// invoked when the operation finishes.
	//
	// Returns PULSE_SUCCESS on success (meaning the disconnect has been initiated, this does NOT mean that
	//   the client is disconnected, only that the request has been made).
	// Others on failure.
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_disconnect_async(
		nint client,
		PulseAsyncOperationResultCallbackConfig result_callback_config,
		PulseOperationProgressCallbackConfig progress_callback_config
	);

	// Cancel an ongoing connection request.
	// This function is an synchronous function, so the callback will be called immediately.
	// One can only cancel this request from another thread running pulse_cancel at the same time.
	// Returns PULSE_SUCCESS on success (meaning there was a ongoing connection request, and it was cancelled).
	// Others on failure - the connecting or cancellation has already sucessfully or failed.
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_cancel_request(nint client);

	// Mutes or un-mutes the publishing of audio towards the conference.
	//
	// Returns PULSE_SUCCESS on success
	// Others on error
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_mute_audio_input(
		nint client,
		[MarshalAs(UnmanagedType.I1)] bool mute
	);

	// Mutes or un-mutes the publishing of video towards the conference.
	//
	//  Returns PULSE_SUCCESS on success
	// Others on error
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_mute_video_input(
		nint client,
		[MarshalAs(UnmanagedType.I1)] bool mute
	);

	// Get details about the connected conference
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_session_get_conference_info(nint client, out nint info_ret);

	// Free conference info struct
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern void pulse_session_free_conference_info(nint info);

	// Get whether chat is enabled in the conference
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_session_get_chat_enabled(nint client, out bool state);

	// Get current chat participant role in the conference
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_session_get_role(nint client, out PulseConferenceRole role);

	// Get service type
	//
	// Note that the client state has to be pulse_connected before this will return
	// the correct data
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_session_get_service_type(
		nint client,
		out PulseConferenceServiceType type
	);

	/// <summary>
	/// On success, uuid points to a native string for the participant in room_id. Release it with
	/// pulse_session_free_participant_uuid, not with a managed free.
	/// </summary>
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_session_get_participant_uuid(
		nint client,
		uint room_id,
		out nint uuid
	);

	/// <summary>
	/// Frees only the pointer produced by pulse_session_get_participant_uuid. After this call, that
	/// pointer must not be read again.
	/// </summary>
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern void pulse_session_free_participant_uuid(nint uuid);

	// Set video rotation for main (client data) input
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_media_input_main_set_rotation(
		nint client,
		PulseMediaRotation rotation
	);

	// Set video rotation for presentation (presover) input
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_media_input_presentation_set_rotation(
		nint client,
		PulseMediaRotation rotation
	);

	// Send a message to all participants in the call
	// Set target_participant_uuid to NULL to send the message to all participants,
	// otherwise to send the message to a single participant
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_send_message(
		nint client,
		[MarshalAs(UnmanagedType.LPStr)] string target_participant_uuid,
		PulseMessageRequest request
	);
}
