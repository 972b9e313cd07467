/*
 * Reports missing session info for a named conference. Because it derives from
 * NullReferenceException, catch blocks for that type also catch it.
 */
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseConnectSessionInfoException : NullReferenceException
    {
        public PulseConnectSessionInfoException(string conferenceName) : base($"Cannot getting Session info for Conference \"{conferenceName}\".")
        {
        }
    }
}
