/*
 * Raised when frame data of a native media type cannot be fetched from the given media content.
 */
using Quabelix.PulseSharp.NativeEnums;
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseFrameException : Exception
    {
        public PulseFrameException(PulseMediaType mediaType, PulseMediaContent mediaContent) : base($"Frame data of type {mediaType} could not be fetched from {mediaContent} media content")
        {
        }
    }
}
