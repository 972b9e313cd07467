/*
 * Gets the maximum transmission bit rate for a quality level from the mapper's map from
 * VideoQuality to uint.
 */
using AutoMapper;
using WinClient.Domain.Enums;

namespace WinClient.Core.Extensions;

public static class VideoQualityExtensions
{
    public static uint ToMaxTransmissionBitRate(this VideoQuality videoQuality, IMapper mapper)
    {
        return mapper.Map<uint>(videoQuality);
    }
}
