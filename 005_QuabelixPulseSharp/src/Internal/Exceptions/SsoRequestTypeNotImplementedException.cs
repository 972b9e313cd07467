/*
 * Exception for an SSO request type with no handling; its message quotes the request type, and it
 * derives from NotImplementedException.
 */
using System;
using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.Internal.Exceptions
{
    public class SsoRequestTypeNotImplementedException : NotImplementedException
    {
        public SsoRequestTypeNotImplementedException(PulseSSORequestType requestType) : base($"SSO Request of type \"{requestType}\" is not implemented.")
        {
        }
    }
}
