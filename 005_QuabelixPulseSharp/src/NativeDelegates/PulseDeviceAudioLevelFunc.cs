/*
 * Cdecl callback signature that native code invokes with a client handle, a pointer to a
 * marshalled audio-level struct and the caller's context value.
 */
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeStructs;
using UnmanagedType = System.Runtime.InteropServices.UnmanagedType;

namespace Quabelix.PulseSharp.NativeDelegates;

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void PulseDeviceAudioLevelFunc(
	nint client,
	[MarshalAs(UnmanagedType.LPStruct)] PulseAudioLevelInfo info,
	nint user_context
);
