/*
 * Maps an incoming call to a video address or a conference DTO through the given AutoMapper
 * instance, without passing any mapping options.
 */
using AutoMapper;
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Core.DTOs;
using WinClient.Domain.ValueObjects;

namespace WinClient.Core.Extensions;
public static class IncomingCallExtensions
{
    public static VideoAddress ToVideoAddress(this IncomingCall incomingCall, IMapper mapper)
        => mapper.Map<VideoAddress>(incomingCall);

    public static ConferenceDto ToConferenceDto(this IncomingCall incomingCall, IMapper mapper)
        => mapper.Map<ConferenceDto>(incomingCall);
}
