/*
 * Maps each of the four named VideoQuality levels to a fixed transmission bit rate. Any other
 * value, such as an undefined cast integer, throws VideoQualityNotSupportedException.
 */
using AutoMapper;

using WinClient.Core.Exceptions;
using WinClient.Domain.Enums;

namespace WinClient.Core.Mappings.Converters;

internal class VideoQualityToTransmissionBitRateConverter : ITypeConverter<VideoQuality, uint>
{
    public uint Convert(VideoQuality source, uint destination, ResolutionContext context)
    {
        return source switch
        {
            VideoQuality.Low => 576,
            VideoQuality.Medium => 1264,
            VideoQuality.High => 2464,
            VideoQuality.VeryHigh => 6144,
            _ => throw new VideoQualityNotSupportedException(source)
        };
    }
}
