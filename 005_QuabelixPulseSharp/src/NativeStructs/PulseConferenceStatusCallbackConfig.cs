/*
 * Pairs a conference status callback delegate with an opaque user context pointer.
 */
using System;
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceStatusCallbackConfig
{
	/// <summary>
	/// The marshaled function pointer does not keep this delegate alive, so it must stay referenced
	/// for as long as native code may call it.
	/// </summary>
	internal PulseConferenceStatusInfoCallback func;
	internal IntPtr user_context;
}
