/*
 * Holds four corner points inline, 64 bytes in total.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceEventLayoutPresSlotCoords
{
	/// <summary>
	/// The corners run clockwise from top-left to bottom-left, and native code relies on this
	/// order.
	/// </summary>
	internal PulseConferenceEventLayoutCoordinates top_left;
	internal PulseConferenceEventLayoutCoordinates top_right;
	internal PulseConferenceEventLayoutCoordinates bottom_right;
	internal PulseConferenceEventLayoutCoordinates bottom_left;
}
