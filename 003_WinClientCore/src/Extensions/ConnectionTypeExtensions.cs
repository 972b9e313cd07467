using Quabelix.PulseSharp.Api.Domain.Enums;
using WinClient.Core.Exceptions;
using WinClient.Domain.Enums;

namespace WinClient.Core.Extensions;
public static class ConnectionTypeExtensions
{
    /// <summary>
    /// Receive-only and send-only variants, and PresentationAudioSend, count as video; any value
    /// not listed throws, so new enum members must be added here.
    /// </summary>
    public static ConferenceType ToConferenceType(this ConnectionType type)
        => type switch
        {
            ConnectionType.Audio or ConnectionType.AudioOnly => ConferenceType.Audio,
            ConnectionType.Video or ConnectionType.VideoOnly or ConnectionType.VideoOnlyReceiveOnly or
            ConnectionType.VideoReceiveOnly or ConnectionType.VideoSendOnly or ConnectionType.PresentationAudioSend => ConferenceType.Video,
            _ => throw new ConnectionTypeNotImplementedException(type)
        };
}
