/*
 * Reports a failed device read for a native media type and direction, both formatted into the
 * message.
 */
using Quabelix.PulseSharp.NativeEnums;
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseDeviceReadException : Exception
    {
        public PulseDeviceReadException(PulseMediaType mediaType, PulseMediaDirection mediaDirection) : base($"Device {mediaType} on {mediaDirection} could not be read.")
        {
        }
    }
}
