/*
 * Thrown for a DataSessionType that has no data session implementation, naming that type in the
 * message.
 */
using Quabelix.PulseSharp.Api.Domain.Enums;
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class DataSessionTypeNotSupportedException : Exception
    {
        public DataSessionTypeNotSupportedException(DataSessionType sessionType) : base($"DataSession with type \"{sessionType}\" is not implemented.")
        {
        }
    }
}
