/*
 * Turns a meeting search result into a ConferenceDto that is ready to join. It mixes the result's
 * own fields with the user's Settings. Id, name, alias, description and the starred flag come from
 * the result. Display name, camera and microphone mute, media option and bandwidth come from
 * settings, so the DTO reflects the settings as they are when the conversion runs. Any failure is
 * rethrown as InvalidConferenceException carrying the ConferenceId.
 */
using AutoMapper;

using WinClient.Core.Configuration;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Domain.Enums;

namespace WinClient.Core.Mappings.Converters;

internal class SearchedMeetingModelToConferenceDtoConverter : ITypeConverter<SearchedMeetingModel, ConferenceDto>
{
    private readonly IMapper mapper;
    private readonly Settings settings;

    public SearchedMeetingModelToConferenceDtoConverter(IMapper mapper, Settings settings)
    {
        this.mapper = mapper;
        this.settings = settings;
    }

    public ConferenceDto Convert(SearchedMeetingModel source, ConferenceDto destination, ResolutionContext context)
    {
        destination ??= new ConferenceDto();
        try
        {
            destination.Id = source.ConferenceId;
            destination.Name = source.Name;
            destination.DisplayName = settings.DisplayName;
            destination.Alias = source.Alias;
            // A null, empty or whitespace server falls back to the configured Host; for example,
            // Server "  " gives settings.Host.
            destination.Server = source.Server.IsNullOrEmptyOrWhiteSpace() ? settings.Host : source.Server;
            // Search results carry no pin, so the DTO always starts with an empty one.
            destination.Pin = string.Empty;
            destination.Description = source.Description;
            destination.Starred = source.Starred;
            // The type follows the same IsVmr rule as the Conference converter.
            destination.Type = source.IsVmr ? ConferenceType.MultiPoint : ConferenceType.PointToPoint;
            destination.CameraMuted = settings.CameraMuted;
            destination.MicrophoneMuted = settings.MicrophoneMuted;
            destination.MediaOption = settings.MediaOption;
            // The configured VideoQuality is turned into a bit rate through the injected mapper.
            destination.Bandwidth = settings.VideoQuality.ToMaxTransmissionBitRate(mapper);
        }
        catch (Exception ex)
        {
            throw new InvalidConferenceException(source.ConferenceId, ex);
        }
        return destination;
    }
}
