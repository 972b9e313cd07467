/*
 * Raised when a device of the given native media type cannot be registered for the changed
 * callback.
 */
using Quabelix.PulseSharp.NativeEnums;
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseDeviceRegisterChangedException : Exception
    {
        public PulseDeviceRegisterChangedException(PulseMediaType mediaType) : base($"Device {mediaType} could not be registered for changed callback.")
        {
        }
    }
}
