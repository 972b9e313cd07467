/*
 * Describes moving participants between two rooms, with the participant UUIDs passed as a counted
 * native string array.
 */
using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceControlBreakoutsTransferRequest
{
	internal uint source_room_id;
	internal uint destination_room_id;
	/// <summary>
	/// This count must match the length of the char** array that follows, since native code reads
	/// exactly that many pointers.
	/// </summary>
	internal ulong transfer_participants_num;
	internal IntPtr transfer_participants; //char **
}
