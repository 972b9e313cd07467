using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal.Exceptions;
using WinClient.Domain.Enums;

namespace WinClient.Core.Extensions;

public static class VideoTypeExtensions
{
    /// <summary>
    /// Both self-views render the self session; any VideoType not listed here throws.
    /// </summary>
    public static DataSessionType ToDataSessionType(this VideoType videoType) => videoType switch
    {
        VideoType.SelfPrimary => DataSessionType.Self,
        VideoType.SelfPreview => DataSessionType.Self,
        VideoType.Main => DataSessionType.Main,
        VideoType.Preso => DataSessionType.Presentation,
        _ => throw new VideoTypeNotSupportedException(videoType)
    };
}
