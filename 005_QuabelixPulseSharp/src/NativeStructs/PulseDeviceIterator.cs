/*
 * Mirrors a native device iterator's state as raw pointers, the media kind, and an int length and
 * current index.
 */
using System;
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseDeviceIterator
{
	/// <summary>
	/// The @ prefix is required because lock is a C# keyword. The pointer itself stays opaque.
	/// </summary>
	internal IntPtr @lock;
	internal IntPtr client;
	internal PulseMediaType media_type;
	internal PulseMediaDirection media_direction;
	internal IntPtr list;
	/// <summary>
	/// Both list_len and list_index are signed 32-bit ints.
	/// </summary>
	internal int list_len;
	internal int list_index;
	internal IntPtr devices;
}
