/*
 * Exception for a failed registration; its message names the config value and whether Server
 * Support was enabled or disabled.
 */
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseRegistrationServerConfigException : Exception
    {
        public PulseRegistrationServerConfigException(string configValue, bool enable) : base($"Registration could not be performed under {configValue} Server Support value {(enable ? "enabled" : "disabled")}")
        {
        }
    }
}
