using Quabelix.PulseSharp.Api.Domain.Enums;
using WinClient.Core.Exceptions;
using WinClient.Domain.Enums;

namespace WinClient.Core.Extensions;
public static class ConnectionTypeExtensions
{
    /// <summary>
    /// Gateway and test calls are point-to-point calls; conference, lecture, virtual reception
    /// (Ivr) and waiting-room services are meeting rooms. Unknown and Connecting are no service yet
    /// and throw, so new enum members must be added here.
    /// </summary>
    public static ConferenceType ToConferenceType(this ConnectionType type)
        => type switch
        {
            ConnectionType.Gateway or ConnectionType.TestCall => ConferenceType.PointToPoint,
            ConnectionType.Conference or ConnectionType.Lecture or ConnectionType.Ivr or
            ConnectionType.WaitingRoom => ConferenceType.MultiPoint,
            _ => throw new ConnectionTypeNotImplementedException(type)
        };
}
