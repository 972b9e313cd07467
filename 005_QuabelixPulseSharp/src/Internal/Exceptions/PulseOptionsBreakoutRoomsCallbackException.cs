/*
 * Reports a breakout rooms callback, named by its config value, that could not be set while
 * connecting.
 */
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseOptionsBreakoutRoomsCallbackException : Exception
    {
        public PulseOptionsBreakoutRoomsCallbackException(string configValue) : base($"\"{configValue}\" callback could not be set when establishing connection")
        {
        }
    }
}
