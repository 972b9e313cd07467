/*
 * Prepares a ConferenceDto for answering an incoming call. The remote address is resolved first
 * through the ToVideoAddress extension. The DTO then gets the caller's display name, the settings'
 * display name and mute states, a conference type derived from the call's Source, and a bandwidth
 * derived from the configured video quality.
 */
using AutoMapper;
using System;
using WinClient.Core.Configuration;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;
using DomainIncomingCall = Quabelix.PulseSharp.Api.Domain.IncomingCall;

namespace WinClient.Core.Mappings.Converters
{
    class IncomingCallToConferenceDtoConverter : ITypeConverter<DomainIncomingCall, ConferenceDto>
    {
        private readonly Settings settings;
        private readonly IMapper mapper;

        public IncomingCallToConferenceDtoConverter(Settings settings, IMapper mapper)
        {
            this.settings = settings;
            this.mapper = mapper;
        }

        public ConferenceDto Convert(DomainIncomingCall source, ConferenceDto destination, ResolutionContext context)
        {
            if (destination == null)
            {
                destination = new ConferenceDto();
            }

            try
            {
                // Because the address is resolved inside the try block, a failure there is also
                // reported as InvalidIncomingCallException with the call's Id.
                VideoAddress address = source.ToVideoAddress(mapper);

                // The call's own Id is not copied: Id is 0, and Pin, Description and Starred get
                // empty defaults.
                destination.Id = 0;
                // Name shows the remote party's display name rather than a stored conference name.
                destination.Name = source.RemoteDisplayName; 
                destination.DisplayName = this.settings.DisplayName;
                destination.Alias = address.Alias;
                destination.Server = address.Server;
                destination.Pin = string.Empty;
                destination.Description = string.Empty;
                destination.Starred = false;
                destination.Type = source.Source.ToConferenceType();
                destination.CameraMuted = this.settings.CameraMuted;
                destination.MicrophoneMuted = this.settings.MicrophoneMuted;
                // Always audio and video here, ignoring the media option in settings.
                destination.MediaOption = MediaOption.Video;
                destination.Bandwidth = this.settings.VideoQuality.ToMaxTransmissionBitRate(this.mapper);
            }
            catch (Exception e)
            {
                throw new InvalidIncomingCallException(source.Id, e);
            }

            return destination;
        }
    }
}
