/*
 * Reports a device that could not be muted, identified by either native media type or media
 * direction, through two overloaded constructors.
 */
using Quabelix.PulseSharp.NativeEnums;
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseDeviceMuteException : Exception
    {
        public PulseDeviceMuteException(PulseMediaType mediaType) : base($"Device {mediaType} could not be muted.")
        {
        }

        public PulseDeviceMuteException(PulseMediaDirection mediaDirection) : base($"Device {mediaDirection} could not be muted.")
        {
        }
    }
}
