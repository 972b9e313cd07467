/*
 * Declares the native device enumeration and callback registration entry points. Enumeration
 * creates an iterator for a media type and direction, walks it with a per-device callback, and
 * then frees it. Register and deregister calls pair up per client; list-change callbacks are also
 * keyed by media type, and audio-level callbacks by direction.
 */
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeDelegates;
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.NativeMethods;

internal static class PulseDevices
{
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_iterator_new(nint client, PulseMediaType media_type, PulseMediaDirection media_direction, out nint p_iterator);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_device_iterator_foreach(nint iterator, PulseDeviceIteratorFunc func, nint user_context);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern void pulse_device_iterator_free(nint iterator);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern nint pulse_device_copy(PulseDevice device);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern void pulse_device_free(nint device);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_register_device_list_changed_callback(nint client, PulseMediaType media_type, PulseDeviceListChangeFunc func, nint user_context);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_deregister_device_list_changed_callback(nint client, PulseMediaType media_type);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_register_device_error_callback(nint client, PulseDeviceErrorFunc? func, nint user_context);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_deregister_device_error_callback(nint client);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_register_device_audio_level_callback(nint client, PulseMediaDirection direction, uint window_size, PulseDeviceAudioLevelFunc func, nint user_context);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
	internal static extern PulseErrorType pulse_deregister_device_audio_level_callback(nint client, PulseMediaDirection direction);
}
