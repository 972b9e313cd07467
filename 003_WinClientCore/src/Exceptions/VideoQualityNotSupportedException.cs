/*
 * Thrown for a VideoQuality value with no handling; the message quotes the value.
 */
using WinClient.Domain.Enums;

namespace WinClient.Core.Exceptions;

public class VideoQualityNotSupportedException : Exception
{
    public VideoQualityNotSupportedException(VideoQuality videoQuality) : base($"Video Quality of type \"{videoQuality}\" is not implemented.") {}
}
