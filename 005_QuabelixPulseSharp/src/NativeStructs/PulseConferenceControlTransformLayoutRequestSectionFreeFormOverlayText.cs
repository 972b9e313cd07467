using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceControlTransformLayoutRequestSectionFreeFormOverlayText
{
	/// <summary>
	/// Must equal the number of strings in text_array.
	/// </summary>
	internal ulong text_array_size;
	/// <summary>
	/// Native array of text_array_size UTF-8 strings, built and freed by the caller.
	/// </summary>
	internal IntPtr text_array; // char**
}
