/*
 * Exceptions for a registration that could not be performed; each message names the config
 * involved.
 */
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseRegistrationConfigException : Exception
    {
        /// <summary>
        /// The message says TLS was enabled when enable is true, otherwise disabled.
        /// </summary>
        public PulseRegistrationConfigException(string configValue, bool enable) : base($"Registration could not be performed under {configValue} TLS value {(enable ? "enabled" : "disabled")}")
        {
        }

        public PulseRegistrationConfigException(string config) : base($"Registration could not be performed for {config}")
        {
        }
    }
}
