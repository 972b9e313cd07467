using Quabelix.PulseSharp.Api.Domain.Enums;
using WinClient.Core.Exceptions;
using WinClient.Domain.Enums;

namespace WinClient.Core.Extensions;
public static class ConnectionSourceExtensions
{
    /// <summary>
    /// A call to this device is point-to-point, a call from a conference multipoint; any other
    /// source throws instead of falling back to a default type.
    /// </summary>
    public static ConferenceType ToConferenceType(this ConnectionSource source)
        => source switch
        {
            ConnectionSource.Device => ConferenceType.PointToPoint,
            ConnectionSource.Conference => ConferenceType.MultiPoint,
            _ => throw new ConnectionSourceNotImplementedException(source)
        };
}
