/*
 * Maps the API's two connection enums onto the client's ConferenceType. Any value that is not
 * listed throws a not-implemented exception naming that value instead of falling back to a
 * default.
 */
using Quabelix.PulseSharp.Api.Domain.Enums;
using WinClient.Core.Exceptions;
using WinClient.Domain.Enums;

namespace WinClient.Core.Extensions
{
    public static class ConferenceTypeExtensions
    {
        public static ConferenceType ToConferenceType(this ConnectionSource source)
        {
            return source switch
            {
                ConnectionSource.VirtualMeetingRoom => ConferenceType.VideoConference,
                ConnectionSource.VirtualReceptionist => ConferenceType.AudioConference,
                _ => throw new ConnectionSourceNotImplementedException(source)
            };
        }

        /// <summary>
        /// NONE counts as video. Every other listed transport, including dial-in and the streaming
        /// types, is treated as audio only.
        /// </summary>
        public static ConferenceType ToConferenceType(this ConnectionType type)
        {
            return type switch
            {
                ConnectionType.NONE or ConnectionType.VIDEO => ConferenceType.VideoConference,
                ConnectionType.AUDIO or ConnectionType.DIAL_IN or ConnectionType.MS_PLAY or ConnectionType.RTMP or ConnectionType.RTSP or ConnectionType.SKYPE => ConferenceType.AudioConference,
                _ => throw new ConnectionTypeNotImplementedException(type)
            };
        }
    }
}
