using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceControlTransformLayoutRequestSectionFreeFormOverlayText
{
	/// <summary>
	/// Must equal text_array length.
	/// </summary>
	internal ulong text_array_size;
	/// <summary>
	/// Marshalled as an array of string pointers.
	/// </summary>
	internal string[] text_array; // char**
}
