/*
 * Turns a call notification's caller alias into a VideoAddress, filling in the configured host
 * when the alias carries no server part.
 */
using AutoMapper;
using System;
using WinClient.Core.Configuration;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.ValueObjects;

namespace WinClient.Core.Mappings.Converters
{
    class CallNotificationDtoToVideoAddressConverter : ITypeConverter<CallNotificationDto, VideoAddress>
    {
        private readonly Settings settings;

        public CallNotificationDtoToVideoAddressConverter(Settings settings) => 
            this.settings = settings;

        public VideoAddress Convert(CallNotificationDto source, VideoAddress destination, ResolutionContext context)
        {
            try
            {
                // Any failure in this conversion or in the rebuild below is rethrown as
                // InvalidCallNotificationException carrying the caller name, not the alias.
                var address = (VideoAddress) source.CallerAlias;

                return address.Server.IsNullOrEmptyOrWhiteSpace()
                    ? VideoAddress.For(address.Alias, this.settings.Host)
                    : address;
            }
            catch (Exception e)
            {
                throw new InvalidCallNotificationException(source.CallerName, e);
            }
        }
    }
}
