/*
 * Raised when a data session of the given native type mask cannot be set up for the given caps
 * string.
 */
using Quabelix.PulseSharp.NativeEnums;
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseDataSessionConfigException : Exception
    {
        public PulseDataSessionConfigException(PulseDataSessionTypeMask sessionType, string caps) : base($"Data session of type {sessionType} coult not be established for {caps} caps.")
        {
        }
    }
}
