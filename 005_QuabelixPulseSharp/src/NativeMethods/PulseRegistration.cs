/*
 * Declares the native entry points for client registration: starting and stopping registration
 * asynchronously, reading registration details, and releasing the native memory those reads hand
 * back. Every call takes the client handle as a bare IntPtr through the PulseRegistrationHandle
 * alias, so the compiler cannot tell it apart from any other pointer. The async calls take their
 * callback configs by value and return a PulseErrorType at once, while results arrive later
 * through those callbacks. Getters that return IntPtr give back memory owned by the native side,
 * and the cleanup region holds the matching release calls.
 */
using System;
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeStructs;


using PulseRegistrationHandle = System.IntPtr;


namespace Quabelix.PulseSharp.NativeMethods;

internal static class PulseRegistration
{
	#region exported functions
	/// <summary>
	/// SafeDirectories limits where the runtime looks for the library, and Cdecl means the caller
	/// clears the stack. Both must match how the native library exports these symbols.
	/// </summary>
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "pulse_register_async")]
	internal static extern PulseErrorType pulse_register_async
	(
		PulseRegistrationHandle client,
		PulseRegistrationRequest registration_request,
		PulseAsyncOperationResultCallbackConfig result_callback_config,
		PulseOperationProgressCallbackConfig progress_callback_config
	);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "pulse_deregister_async")]
	internal static extern PulseErrorType pulse_deregister_async
	(
		PulseRegistrationHandle client,
		PulseAsyncOperationResultCallbackConfig result_callback_config,
		PulseOperationProgressCallbackConfig progress_callback_config
	);
	#endregion


	#region Exported Getters
	/// <summary>
	/// The query is converted to a UTF-8 char* for the call. The two int limits pass as signed
	/// 32-bit values. On success, result points at native memory that this wrapper does not free;
	/// pulse_registration_alias_list_free releases it.
	/// </summary>
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "pulse_registrations_query_alias")]
	internal static extern PulseErrorType pulse_registrations_query_alias
	(
		PulseRegistrationHandle client,
		[MarshalAs(UnmanagedType.LPUTF8Str)] string query,
		int device_alias_limit,
		int service_alias_limit,
		out IntPtr result
	);

	/// <summary>
	/// A bool out-parameter with no MarshalAs is marshaled as a 4-byte Win32 BOOL, so the native
	/// side must write a full 32-bit value.
	/// </summary>
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "pulse_registrations_get_is_sso")]
	internal static extern PulseErrorType pulse_registrations_get_is_sso
	(
		PulseRegistrationHandle client,
		out bool is_sso
	);

	/// <summary>
	/// Major and minor come back as two separate unsigned 64-bit values, not as one packed number.
	/// </summary>
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "pulse_registrations_get_server_version")]
	internal static extern PulseErrorType pulse_registrations_get_server_version
	(
		PulseRegistrationHandle client,
		out ulong version_major,
		out ulong version_minor
	);

	/// <summary>
	/// The display name comes back as a raw pointer, not a string, so the caller decodes it and
	/// then passes the same pointer to pulse_registrations_display_name_free.
	/// </summary>
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "pulse_registrations_get_display_name")]
	internal static extern PulseErrorType pulse_registrations_get_display_name
	(
		PulseRegistrationHandle client,
		out IntPtr display_name
	);

	/// <summary>
	/// Handled like the display name: decode the raw pointer first, then release it through
	/// pulse_registrations_connected_server_free.
	/// </summary>
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "pulse_registrations_get_connected_server")]
	internal static extern PulseErrorType pulse_registrations_get_connected_server
	(
		PulseRegistrationHandle client,
		out IntPtr connected_server
	);
	#endregion // getters

	#region Exported Cleanup
	/// <summary>
	/// Each release call takes only the pointer. Calling one twice on the same pointer, or after
	/// the text has not yet been read, would lose or corrupt that data.
	/// </summary>
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "pulse_registration_alias_list_free")]
	internal static extern void pulse_registration_alias_list_free
	(
		IntPtr ptr
	);
	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "pulse_registrations_display_name_free")]
	internal static extern void pulse_registrations_display_name_free(IntPtr display_name);

	[DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
	[DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "pulse_registrations_connected_server_free")]
	internal static extern void pulse_registrations_connected_server_free(IntPtr connected_server);
	#endregion // cleanup
}
