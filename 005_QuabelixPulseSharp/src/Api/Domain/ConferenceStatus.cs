/*
 * Captures conference-wide flags from a native status struct into read-only properties, such as
 * the lock, mute and start state.
 */
using Quabelix.PulseSharp.NativeStructs;
using Quabelix.PulseSharp.Internal.Extensions;

namespace Quabelix.PulseSharp.Api.Domain;

public class ConferenceStatus
{
    /// <summary>
    /// All properties are assigned once here and never change, so a later status needs a new
    /// ConferenceStatus.
    /// </summary>
    public ConferenceStatus(PulseConferenceControlConferenceStatus status)
    {
        Locked = status.locked;
        GuestsMuted = status.guests_muted;
        // AllMuted and GuestsMuted come from separate native fields, and neither is derived from
        // the other.
        AllMuted = status.all_muted;
        Started = status.started;
        DirectMedia = status.direct_media;
        GuestsCanUnmute = status.guests_can_unmute;
        if (status.breakout_room != IntPtr.Zero)
        {
            var _ = status.breakout_room.ToStruct<PulseConferenceStatusBreakoutRoom>();
        }
        if (status.message_text != IntPtr.Zero)
        {
            var _ = status.message_text.ToStruct<PulseConferenceStatusMessageText>();
        }
        if (status.classification != IntPtr.Zero)
        {
            var _ = status.classification.ToStruct<PulseConferenceClassificationInfo>();
        }
    }

    public bool Locked          { get; }
    public bool GuestsMuted     { get; }
    public bool AllMuted        { get; }
    public bool Started         { get; }
    public bool DirectMedia     { get; }
    public bool GuestsCanUnmute { get; }
}
