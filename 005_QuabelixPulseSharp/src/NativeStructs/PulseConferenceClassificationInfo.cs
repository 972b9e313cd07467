/*
 * Maps classification data. The info struct embeds a level list inline as a count plus a pointer,
 * and adds a raw pointer to the current level.
 */
using System;
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// Public structs with internal fields can be passed around by other assemblies, but only this
/// assembly can read or set their fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceClassificationInfo
{
	/// <summary>
	/// Embedded by value, so its count and pointer take up space directly inside this struct rather
	/// than sitting behind a pointer.
	/// </summary>
	internal PulseConferenceClassificationLevelList levels;
	internal IntPtr current_level;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceClassificationLevel
{
	internal ulong index; // uint64
	/// <summary>
	/// A UTF-8 char* on the native side, which the marshaler converts to and from a managed string.
	/// </summary>
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string description;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceClassificationLevelList
{
	internal ulong list_size; // uint64
	/// <summary>
	/// Together with list_size, this locates the native array. list_size is unsigned 64-bit, so
	/// convert it with care before using it as an int index.
	/// </summary>
	internal IntPtr list;
}
