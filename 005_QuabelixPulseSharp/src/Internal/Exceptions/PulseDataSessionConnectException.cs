/*
 * Raised when a data session of the given native type mask cannot be established for a media
 * content. The message formats both enum values.
 */
using Quabelix.PulseSharp.NativeEnums;
using System;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class PulseDataSessionConnectException : Exception
    {
        public PulseDataSessionConnectException(PulseDataSessionTypeMask sessionType, PulseMediaContent mediaContent) : base($"Data session of type {sessionType} coult not be established for {mediaContent} media content.")
        {
        }
    }
}
