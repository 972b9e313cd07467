/*
 * Declares the native device-session entry points in pexpulse.dll, resolved only from the safe
 * search directories and called with the cdecl convention. Each takes the client handle first. All
 * but create_video_handle return a PulseErrorType code. create_video_handle returns a native
 * handle, which is the value that resize_video_handle and release_video_handle take.
 */
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.NativeMethods;

internal static class PulseDeviceSession
{
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_session_connect_device(nint client, PulseDevice device, PulseMediaContent media_content);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_session_is_connected(nint client, PulseDevice device, PulseMediaContent content_type, ref bool is_connected);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_session_is_connected_by_id(nint client, uint deviceId, PulseMediaType media_type, PulseMediaDirection media_direction, PulseMediaContent content_type, ref bool is_connected);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_session_disconnect_main_video(nint client, PulseMediaContent media_content, PulseMediaDirection media_direction);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_session_disconnect_main_audio(nint client);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_session_connect_desktop_audio_input(nint client, ulong pid);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_session_disconnect_desktop_audio_input(nint client);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_session_connect_desktop_video_input(nint client, ulong handle, PulseDesktopVideoType type);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_session_disconnect_desktop_video_input(nint client);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint pulse_device_session_create_video_handle(nint client, PulseMediaContent media_content, int width, int height, ulong color);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_session_resize_video_handle(nint client, nint handle, int width, int height);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_session_release_video_handle(nint client, nint handle);
}
