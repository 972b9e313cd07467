using System.Runtime.InteropServices;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceControlBreakoutsTransferRequest
{
	internal uint source_room_id;
	internal uint destination_room_id;
	internal ulong transfer_participants_num;
	/// <summary>
	/// Marshalled as an array of string pointers; transfer_participants_num must equal its length.
	/// </summary>
	internal string[] transfer_participants; //char **
}
