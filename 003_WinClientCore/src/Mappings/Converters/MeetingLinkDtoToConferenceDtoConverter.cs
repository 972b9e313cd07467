/*
 * Turns a parsed meeting link into a ConferenceDto for joining. The link's alias string becomes a
 * VideoAddress, and the link's optional text fields override Settings. A blank mute or bandwidth
 * string falls back to the configured value, while a filled one must parse. Any failure, including
 * a bad value in the link, is rethrown as InvalidMeetingLinkException carrying the link's string
 * form.
 */
using AutoMapper;
using System;
using System.Globalization;
using WinClient.Core.Configuration;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;

namespace WinClient.Core.Mappings.Converters
{
    class MeetingLinkDtoToConferenceDtoConverter : ITypeConverter<MeetingLinkDto, ConferenceDto>
    {
        private readonly IMapper mapper;
        private readonly Settings settings;

        public MeetingLinkDtoToConferenceDtoConverter(IMapper mapper, Settings settings)
        {
            this.mapper = mapper;
            this.settings = settings;
        }

        public ConferenceDto Convert(MeetingLinkDto source, ConferenceDto destination, ResolutionContext context)
        {
            if (destination == null)
            {
                destination = new ConferenceDto();
            }

            try
            {
                var address = (VideoAddress) source.Alias;

                destination.Id = 0;
                destination.Name = string.Empty;
                // Only a null display name falls back to settings; an empty string from the link
                // is kept.
                destination.DisplayName = source.DisplayName ?? this.settings.DisplayName;
                destination.Alias = address.Alias;
                // A link alias without a server part is joined on the configured host.
                destination.Server = address.Server.IsNullOrEmptyOrWhiteSpace() ? this.settings.Host : address.Server;
                destination.Pin = source.Pin;
                destination.Description = string.Empty;
                destination.Starred = false;
                destination.Type = ConferenceType.PointToPoint;
                // bool.Parse accepts "true" or "False" in any letter case but throws on values
                // such as "1" or "yes".
                destination.CameraMuted = source.CameraMuted.IsNullOrEmptyOrWhiteSpace() 
                    ? this.settings.CameraMuted
                    : bool.Parse(source.CameraMuted);
                destination.MicrophoneMuted = source.MicrophoneMuted.IsNullOrEmptyOrWhiteSpace()
                    ? this.settings.MicrophoneMuted
                    : bool.Parse(source.MicrophoneMuted);
                // Links always join with audio and video regardless of settings.
                destination.MediaOption = MediaOption.Video;
                // Example: "2048" becomes 2048, while "-5", "abc" or "4294967296" throw and fail
                // the whole link.
                destination.Bandwidth = source.Bandwidth.IsNullOrEmptyOrWhiteSpace() 
                    ? this.settings.VideoQuality.ToMaxTransmissionBitRate(this.mapper)
                    : uint.Parse(source.Bandwidth, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                throw new InvalidMeetingLinkException(source.ToString(), e);
            }

            return destination;
        }
    }
}
