/*
 * Cdecl per-device callback used during iteration: it receives each device struct by pointer plus
 * the caller's context, and returns an int to native code.
 */
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeStructs;
using UnmanagedType = System.Runtime.InteropServices.UnmanagedType;

namespace Quabelix.PulseSharp.NativeDelegates;

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate int PulseDeviceIteratorFunc(
	[MarshalAs(UnmanagedType.LPStruct)] PulseDevice device,
	nint user_context
);
