/*
 * Reports a failed device operation by device name and operation word. Error stays null with the
 * two-argument constructor and holds the native error only when the three-argument overload
 * supplies it.
 */
using Quabelix.PulseSharp.NativeEnums;
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseDeviceSessionException : Exception
    {
        public PulseErrorType? Error { get; }

        public PulseDeviceSessionException(string deviceName, string operation) : base($"Device \"{deviceName}\" could not be {operation}.")
        {
        }

        public PulseDeviceSessionException(string deviceName, string operation, PulseErrorType error) : base($"Device \"{deviceName}\" could not be {operation} - {error}")
        {
            Error = error;
        }
    }
}
