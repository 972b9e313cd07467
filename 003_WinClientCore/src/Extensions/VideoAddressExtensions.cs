/*
 * Turns a VideoAddress into a ConferenceDto, provided the mapper's configuration includes the
 * converter registered in ConferenceDto.Mapping.
 */
using AutoMapper;
using WinClient.Core.DTOs;
using WinClient.Domain.ValueObjects;

namespace WinClient.Core.Extensions;

public static class VideoAddressExtensions
{
    public static ConferenceDto ToConferenceDto(this VideoAddress videoAddress, IMapper mapper)
    {
        return mapper.Map<ConferenceDto>(videoAddress);
    }
}
