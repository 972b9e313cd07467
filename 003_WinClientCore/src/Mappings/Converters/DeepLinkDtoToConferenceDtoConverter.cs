/*
 * Builds a ConferenceDto for a point-to-point video call from a deep link, filling unset fields
 * from the user's Settings. The alias string is cast to a VideoAddress, which yields the alias and
 * server parts, and a missing server falls back to settings.Host. Any exception raised inside,
 * from the cast or from a Parse, is rethrown as InvalidDeepLinkException built from the DTO's
 * ToString text.
 */
using System.Globalization;
using AutoMapper;
using WinClient.Core.Configuration;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;

namespace WinClient.Core.Mappings.Converters
{
    internal class DeepLinkDtoToConferenceDtoConverter : ITypeConverter<DeepLinkDto, ConferenceDto>
    {
        private readonly IMapper mapper;
        private readonly Settings settings;

        public DeepLinkDtoToConferenceDtoConverter(IMapper mapper, Settings settings)
        {
            this.mapper = mapper;
            this.settings = settings;
        }

        public ConferenceDto Convert(DeepLinkDto source, ConferenceDto destination, ResolutionContext context)
        {
            destination ??= new ConferenceDto();

            try
            {
                var address = (VideoAddress)source.Alias;

                destination.Id = 0;
                destination.Name = string.Empty;
                destination.DisplayName = source.DisplayName ?? settings.DisplayName;
                destination.Alias = address.Alias;
                destination.Server = address.Server.IsNullOrEmptyOrWhiteSpace() ? settings.Host : address.Server;
                destination.Pin = source.Pin;
                destination.Description = string.Empty;
                destination.Starred = false;
                destination.Type = ConferenceType.PointToPoint;
                // bool.Parse accepts "true" or "false" in any case, with surrounding whitespace;
                // any other text throws and lands in the catch below.
                destination.CameraMuted = source.CameraMuted.IsNullOrEmptyOrWhiteSpace() ? settings.CameraMuted : bool.Parse(source.CameraMuted!);
                destination.MicrophoneMuted = source.MicrophoneMuted.IsNullOrEmptyOrWhiteSpace() ? settings.MicrophoneMuted : bool.Parse(source.MicrophoneMuted!);
                destination.MediaOption = MediaOption.Video;
                // A bandwidth given in the link is used as-is, parsed with invariant culture, so
                // "1024" gives 1024. When it is absent, the VideoQuality setting is turned into a
                // bit rate instead.
                destination.Bandwidth = source.Bandwidth.IsNullOrEmptyOrWhiteSpace() ? settings.VideoQuality.ToMaxTransmissionBitRate(mapper) : uint.Parse(source.Bandwidth!, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                throw new InvalidDeepLinkException(source.ToString(), ex);
            }

            return destination;
        }
    }
}
