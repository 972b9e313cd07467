/*
 * Exception for an unimplemented video type, with that type's name quoted in its message.
 */
using System;
using WinClient.Domain.Enums;

namespace Quabelix.PulseSharp.Internal.Exceptions;

public class VideoTypeNotSupportedException(VideoType videoType) : Exception($"Video with type \"{videoType}\" is not implemented.")
{
}
