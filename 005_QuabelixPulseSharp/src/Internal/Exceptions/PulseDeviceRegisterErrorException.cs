/*
 * Raised when devices cannot be registered for the error callback. It takes no arguments.
 */
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseDeviceRegisterErrorException : Exception
    {
        public PulseDeviceRegisterErrorException() : base("Devices could not be registered for error callback.")
        {
        }
    }
}
