/*
 * Cdecl callback that native code invokes when a device list changes, passing the client handle,
 * the media type and the caller's context.
 */
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeEnums;
using UnmanagedType = System.Runtime.InteropServices.UnmanagedType;

namespace Quabelix.PulseSharp.NativeDelegates;

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void PulseDeviceListChangeFunc(
	nint client,
	PulseMediaType media_type,
	nint user_context
);
