/*
 * Immutable description of an incoming call offer. The constructor stores the id and alias strings
 * as given, converts the raw timestamp to a DateTime and maps the native source type to
 * ConnectionSource.
 */
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal.Extensions;

namespace Quabelix.PulseSharp.Api.Domain;

public class IncomingCall
{
    public IncomingCall(uint id, ulong timestamp, string conferenceAlias, string localAlias, string remoteAlias, string remoteDisplayName, PulseRegistrationIncomingCallSourceType sourceType)
    {
        Id                = id;
        // Unlike ConferenceParticipant, no zero check happens here, so a zero timestamp is still
        // passed to ExtractTimestamp.
        Timestamp         = timestamp.ExtractTimestamp();
        ConferenceAlias   = conferenceAlias;
        LocalAlias        = localAlias;
        RemoteAlias       = remoteAlias;
        RemoteDisplayName = remoteDisplayName;
        Source            = sourceType.ToConnectionSource();
    }
    
    public uint             Id                { get; }
    public DateTime         Timestamp         { get; }
    public string           ConferenceAlias   { get; }
    public string           LocalAlias        { get; }
    public string           RemoteAlias       { get; }
    public string           RemoteDisplayName { get; }
    public ConnectionSource Source            { get; }
}
