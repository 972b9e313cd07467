/*
 * Maps conferences to aliases and DTOs through AutoMapper, and reports whether a conference has
 * any calls.
 */
using AutoMapper;
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Core.DTOs;
using WinClient.Domain.Entities.Base;

namespace WinClient.Core.Extensions;
public static class ConferenceExtensions
{
    public static bool HasHistory(this Conference conference) => conference.Calls.Count > 0;

    public static ConferenceAlias ToConferenceAlias(this Conference conference, IMapper mapper)
        => mapper.Map<ConferenceAlias>(conference);

    public static ConferenceDto ToConferenceDto(
        this Conference conference,
        IMapper mapper,
        params KeyValuePair<string, object>[] conferenceSettings)
        => mapper.Map<ConferenceDto>(conference, options =>
        {
            // Each setting goes into the mapping options' Items for resolvers to read, and a
            // repeated key keeps its last value.
            foreach (var (key, value) in conferenceSettings)
            {
                options.Items[key] = value;
            }
        });
}
