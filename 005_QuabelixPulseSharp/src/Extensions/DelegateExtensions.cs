/*
 * Turns a delegate into a native function pointer and maps null to a zero pointer, so native code
 * gets no callback.
 */
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeDelegates;

namespace Quabelix.PulseSharp.Extensions;

internal static class DelegateExtensions
{
	public static IntPtr ToFunctionPointer<TDelegate>(this TDelegate? @delegate) where TDelegate : Delegate
	{
		return @delegate is null ? 0 : Marshal.GetFunctionPointerForDelegate(@delegate);
	}
}
