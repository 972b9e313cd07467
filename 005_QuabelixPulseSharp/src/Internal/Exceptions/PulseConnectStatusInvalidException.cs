/*
 * Reports an unhandled connection status string. Because NotImplementedException is its base,
 * catch blocks for that type also catch it.
 */
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseConnectStatusInvalidException : NotImplementedException
    {
        public PulseConnectStatusInvalidException(string status) : base($"Connection with status \"{status}\" is not implemented.")
        {
        }
    }
}
