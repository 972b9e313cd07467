/*
 * Immutable pair of a participant Guid and that participant's conference role.
 */
using Quabelix.PulseSharp.Api.Domain.Enums;

namespace Quabelix.PulseSharp.Api.Domain;

public class ParticipantInfo
{
    public ParticipantInfo(Guid uid, ConferenceRole role)
    {
        Uid = uid;
        Role = role;
    }
    
    public Guid           Uid  { get; }
    public ConferenceRole Role { get; }
}
