using Quabelix.PulseSharp.Api.Domain.Enums;
using WinClient.Core.Exceptions;
using WinClient.Domain.Enums;

namespace WinClient.Core.Extensions;
public static class ConnectionSourceExtensions
{
    /// <summary>
    /// Any source other than Presentation or Participant throws instead of falling back to a
    /// default type.
    /// </summary>
    public static ConferenceType ToConferenceType(this ConnectionSource source)
        => source switch
        {
            ConnectionSource.Presentation => ConferenceType.Audio,
            ConnectionSource.Participant => ConferenceType.Video,
            _ => throw new ConnectionSourceNotImplementedException(source)
        };
}
