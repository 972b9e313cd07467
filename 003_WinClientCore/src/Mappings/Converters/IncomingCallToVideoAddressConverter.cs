/*
 * Resolves an incoming call's remote alias into a VideoAddress, substituting the configured host
 * when the alias has no server part.
 */
using AutoMapper;
using System;
using WinClient.Core.Configuration;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.ValueObjects;
using DomainIncomingCall = Quabelix.PulseSharp.Api.Domain.IncomingCall;

namespace WinClient.Core.Mappings.Converters
{
    class IncomingCallToVideoAddressConverter : ITypeConverter<DomainIncomingCall, VideoAddress>
    {
        private readonly Settings settings;

        public IncomingCallToVideoAddressConverter(Settings settings) => this.settings = settings;

        public VideoAddress Convert(DomainIncomingCall source, VideoAddress destination, ResolutionContext context)
        {
            try
            {
                var address = (VideoAddress) source.RemoteAlias;

                // An alias whose Server is blank or whitespace is rebuilt with settings.Host; one
                // with a server is returned as converted. Failures are rethrown with the call's
                // Id.
                return address.Server.IsNullOrEmptyOrWhiteSpace()
                    ? VideoAddress.For(address.Alias, this.settings.Host)
                    : address;
            }
            catch (Exception e)
            {
                throw new InvalidIncomingCallException(source.Id, e);
            }
        }
    }
}
