/*
 * Pairs a progress callback delegate with an opaque user context pointer.
 */
using System;
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseOperationProgressCallbackConfig
{
	/// <summary>
	/// Marshaled as a function pointer. The delegate must remain referenced until progress reports
	/// stop.
	/// </summary>
	internal PulseOperationProgressCallback func;
	internal IntPtr user_context;
}
