/*
 * Builds a ConferenceDto for dialing a bare video address that has no saved conference behind it.
 * Only alias and server come from the address. The other fields are either fixed blank defaults or
 * taken from the user's current Settings.
 */
using AutoMapper;

using WinClient.Core.Configuration;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;

namespace WinClient.Core.Mappings.Converters;

internal class VideoAddressToConferenceDtoConverter : ITypeConverter<VideoAddress, ConferenceDto>
{
    private readonly IMapper mapper;
    private readonly Settings settings;

    public VideoAddressToConferenceDtoConverter(IMapper mapper, Settings settings)
    {
        this.mapper = mapper;
        this.settings = settings;
    }

    public ConferenceDto Convert(VideoAddress source, ConferenceDto destination, ResolutionContext context)
    {
        destination ??= new ConferenceDto();
        try
        {
            // Id 0, empty name, pin and description, and not starred mark this as an ad hoc call,
            // and it is always PointToPoint.
            destination.Id = 0;
            destination.Name = string.Empty;
            destination.DisplayName = settings.DisplayName;
            destination.Alias = source.Alias;
            // A missing or whitespace-only server falls back to settings.Host.
            destination.Server = source.Server.IsNullOrEmptyOrWhiteSpace() ? settings.Host : source.Server;
            destination.Pin = string.Empty;
            destination.Description = string.Empty;
            destination.Starred = false;
            destination.Type = ConferenceType.PointToPoint;
            destination.CameraMuted = settings.CameraMuted;
            destination.MicrophoneMuted = settings.MicrophoneMuted;
            destination.MediaOption = settings.MediaOption;
            destination.Bandwidth = settings.VideoQuality.ToMaxTransmissionBitRate(mapper);
        }
        catch (Exception ex)
        {
            // Unlike the search-result converters, the exception carries the VideoAddress itself,
            // because there is no conference id.
            throw new InvalidConferenceException(source, ex);
        }
        return destination;
    }
}
