/*
 * Pairs a result callback delegate with an opaque context pointer that is passed to native async
 * calls.
 */
using System;
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseAsyncOperationResultCallbackConfig
{
	/// <summary>
	/// Marshaled as a native function pointer. The delegate must stay referenced elsewhere until
	/// the callback can no longer fire.
	/// </summary>
	internal PulseAsyncOperationResultCallback func;
	internal IntPtr user_context;
}
