/*
 * Builds a read-only participant snapshot from one native conference-control entry. The
 * constructor copies the flags and names as given, parses the UUID text into a Guid, turns nonzero
 * buzz and spotlight values into timestamps, reduces the role to a host flag and maps the service
 * type to ConnectionType.
 */
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeStructs;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal.Extensions;

namespace Quabelix.PulseSharp.Api.Domain;

public class ConferenceParticipant
{
    public ConferenceParticipant(PulseConferenceControlParticipantEntry participant)
    {
        // Guid.Parse throws if the native uuid is null or not valid GUID text, so a malformed
        // entry fails construction.
        Uid = Guid.Parse(participant.uuid);
        IsLocal = participant.is_local_participant;
        IsActive = participant.is_active_participant;
        ActiveDisplayName = participant.active_display_name;
        IsServerAudioMuted = participant.is_muted;
        IsClientAudioMuted = participant.is_client_muted;
        IsVideoMuted = participant.is_video_muted;
        NeedsPresentationInMix = participant.needs_presentation_in_mix;
        SupportsDirectChat = participant.supports_direct_chat;
        IsPresenting = participant.is_presenting;
        // A raw value of zero becomes null instead of being converted. For example, buzz_time 0
        // gives a null BuzzTime, while any positive value goes through ExtractTimestamp.
        BuzzTime = participant.buzz_time > 0 ? participant.buzz_time.ExtractTimestamp() : null;
        SpotlightTime = participant.spotlight > 0 ? participant.spotlight.ExtractTimestamp() : null;
        // Any role other than host, including an unrecognized one, yields false.
        IsHost = participant.role == PulseConferenceRole.PULSE_CONFERENCE_ROLE_HOST;
        ConnectionType = participant.service_type.ToConnectionType();
    }
    
    public Guid            Uid                    { get; }
    public bool            IsLocal                { get; }
    public bool            IsActive               { get; }
    public string          ActiveDisplayName      { get; }
    public bool            IsServerAudioMuted     { get; }
    public bool            IsClientAudioMuted     { get; }
    public bool            IsVideoMuted           { get; }
    public bool            NeedsPresentationInMix { get; }
    public bool            SupportsDirectChat     { get; }
    public bool            IsPresenting           { get; }
    public DateTime?       BuzzTime               { get; }
    public DateTime?       SpotlightTime          { get; }
    public bool            IsHost                 { get; }
    public ConnectionType  ConnectionType         { get; }
}
