/*
 * Carries a float progress value and a UTF-8 description.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseOperationProgressInfo
{
	internal float progress;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string desc;
}
