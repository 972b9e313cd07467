using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.NativeMethods;

/// <summary>
/// Raw frame push and pull entry points. The typical sequence is to create a config, connect input
/// or output with it, push or pull frames, then disconnect and free the config. Frame data pointers
/// returned by a pull are owned natively until pulse_data_session_frame_data_free is called.
/// </summary>
internal static class PulseDataSession
{
	// pulse_data_session_config_new allocates a DataSessionConfig object of the specified type mask
	//
	// Use session_type_mask to set the types of data sessions you want to push/pull
	// This also sets the caps (capabilities) of the pushed stream if using your own encoded data (e.g. HW accelerated)
	//
	// This configuration data is passed to pulse_data_session_connect to start pushing/pulling frames.
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern nint pulse_data_session_config_new(
		PulseDataSessionTypeMask session_type_mask
	);

	// pulse_data_session_config_free frees the DataSessionConfig object allocated by pulse_data_session_config_new
	// Call this when you're done with the config
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern void pulse_data_session_config_free(nint config);

	/// <summary>
	/// LPStr marshals caps as an ANSI, null-terminated copy that lives only for the duration of the
	/// call. The config must come from pulse_data_session_config_new.
	/// </summary>
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_data_session_config_video_from_caps(nint config, [MarshalAs(UnmanagedType.LPStr)] string caps);

	// pulse_data_session_pull_frame_data pulls a frame from data session of type media_type from the client
	//
	// It will return a pointer to a PulseDataSessionFrameData struct
	// This is a blocking function. The maximum pull request rate will be bound to the device's
	// capture frame rate.
	//
	// out_frame_data is only valid in case the function return code is PULSE_SUCCESS_DATA.
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_data_session_pull_frame_data(
		nint client,
		PulseMediaType media_type,
		out nint out_frame_data,
		PulseMediaContent media_content,
		ulong timeout
	);

	// pulse_data_session_push_frame_data pushes a frame of given PulseDataSessionFrame to the data session of specified media type.
	//
	// This is usually used to push frames of decoded media content (e.g. received video/audio from the remote end)
	// It should also be used to push frames if you use your own encoded h.264 or opus data (e.g. served by a hardware-accelerated encoder, e.g. nvcodec)
	// in which case the properties of the stream are based on the caps used to configure the pushed stream
	//
	// This is a non-blocking function. The maximum push request rate will be bound to the
	// PULSE_DATA_SESSION_RATE_MINIMUM_PUSH_INTERVAL_IN_MILLIS.
	//
	// Returns PULSE_SUCCESS_DATA if successful. It may fail with HOME_NET_RESOURCE_OUT_OF_MEMORY if called
	// multiple times rapidly (i.e. less than PULSE_DATA_SESSION_RATE_MINIMUM_PUSH_INTERVAL_IN_MILLIS between)
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_data_session_push_frame(
		nint client,
		PulseDataSessionFrame frame,
		PulseMediaContent media_content
	);

	// pulse_data_session_frame_data_free frees a PulseDataSessionFrameData struct
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern void pulse_data_session_frame_data_free(nint frame_data);

	// pulse_data_session_connect_input connects the input data stream for the specified media content
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_data_session_connect_input(
		nint client,
		nint config,
		PulseMediaContent media_content
	);

	// pulse_data_session_connect_output connects the output data stream for the specified media content
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_data_session_connect_output(
		nint client,
		nint config,
		PulseMediaContent media_content
	);

	// pulse_data_session_disconnect disconnects the given technical media type
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	internal static extern PulseErrorType pulse_data_session_disconnect(
		nint client,
		PulseMediaType media_type,
		PulseMediaDirection media_direction,
		PulseMediaContent media_content
	);

	/// <summary>
	/// Reads the dimensions of a frame_data pointer returned by pulse_data_session_pull_frame_data.
	/// Only use this while that pointer has not yet been freed. The width and height outputs are
	/// written by the native side.
	/// </summary>
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[return: MarshalAs(UnmanagedType.I1)]
	internal static extern bool pulse_frame_data_get_resolution(
		nint frame_data,
		out int width,
		out int height
	);
}
