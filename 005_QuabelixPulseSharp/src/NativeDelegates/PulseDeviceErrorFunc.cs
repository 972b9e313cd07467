/*
 * Cdecl callback signature that native code invokes with a client handle, a pointer to a
 * marshalled device-error struct and the caller's context value.
 */
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeStructs;
using UnmanagedType = System.Runtime.InteropServices.UnmanagedType;

namespace Quabelix.PulseSharp.NativeDelegates;

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void PulseDeviceErrorFunc(
	nint client,
	[MarshalAs(UnmanagedType.LPStruct)] PulseDeviceErrorInfo info,
	nint user_context
);
