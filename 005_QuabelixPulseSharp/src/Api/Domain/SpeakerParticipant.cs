/*
 * Pairs a stage speaker's parsed participant Guid with its raw voice-activity byte; Guid.Parse
 * throws on malformed UUID text.
 */
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.Api.Domain;

public class SpeakerParticipant
{
    public SpeakerParticipant(PulseConferenceEventStageSpeaker participant)
    {
        Uid = Guid.Parse(participant.participant_uuid);
        VoiceActivityDetection = participant.vad;
    }
    
    public Guid Uid                     { get; }
    public byte VoiceActivityDetection  { get; }
}
