using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal.Exceptions;
using WinClient.Domain.Enums;

namespace WinClient.Core.Extensions;

public static class VideoTypeExtensions
{
    /// <summary>
    /// Main and H281 both map to the H281 session; any VideoType not listed here throws.
    /// </summary>
    public static DataSessionType ToDataSessionType(this VideoType videoType) => videoType switch
    {
        VideoType.Main => DataSessionType.H281,
        VideoType.H281 => DataSessionType.H281,
        VideoType.H239 => DataSessionType.H239,
        VideoType.TransferFile => DataSessionType.BFCP,
        _ => throw new VideoTypeNotSupportedException(videoType)
    };
}
