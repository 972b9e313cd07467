/*
 * Reports a named conference event that could not be set while a connection was being established.
 */
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseOptionsConferenceEventsException : Exception
    {
        public PulseOptionsConferenceEventsException(string eventName) : base($"Conference event \"{eventName}\" could not be set when establishing connection")
        {
        }
    }
}
