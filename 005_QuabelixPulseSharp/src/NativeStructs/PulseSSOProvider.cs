using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Information about a single Identity Provider.
/// </summary>
[ExcludeFromCodeCoverage]
internal struct PulseSSOProvider
{
	/// <summary>
	/// Field order must match the native layout; each string is marshalled as UTF-8.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string name;
	/// <summary>
	/// Also a UTF-8 native string.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)]
	internal string uuid;
}
