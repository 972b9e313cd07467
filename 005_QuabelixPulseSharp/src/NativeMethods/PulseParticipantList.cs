using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.NativeMethods;

/// <summary>
/// The list and options are passed by reference so native code reads the caller's structs in place.
/// The query is marshaled as UTF-8, and the matching result comes back by value.
/// </summary>
internal static class PulseParticipantList
{
    /// <summary>
    /// Searches the participant ephemeral conference extension list, or the participant device list, with the
    /// dotted hierarchical query string.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseConferenceEventParticipantList pulse_participant_list_search(
        ref PulseConferenceEventParticipantList list, [MarshalAs(UnmanagedType.LPUTF8Str)] string query,
        ref PulseParticipantListSearchOptions options
    );
}
