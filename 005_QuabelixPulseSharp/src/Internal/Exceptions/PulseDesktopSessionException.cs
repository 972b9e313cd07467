/*
 * Reports a failed desktop connection, with either a generic message or one that names a given
 * process id.
 */
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseDesktopSessionException : Exception
    {
        public PulseDesktopSessionException() : base("Desktop could not be connected.")
        {
        }

        public PulseDesktopSessionException(uint processId) : base($"Desktop process {processId} could not be connected.")
        {
        }
    }
}
