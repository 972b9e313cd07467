/*
 * Mutable conference state that the client builds from several meeting sources and converts
 * onward. Each source type registered in Mapping goes through its own ConvertUsing converter into
 * this DTO, and the To* methods convert back out through the supplied IMapper. Outside this class
 * the start and end timestamps change only through Initiate and Terminate, which stamp local
 * times. Initiate also refreshes the conference type, the name for point-to-point calls, and the
 * muting and media options.
 */
using AutoMapper;
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Core.Contracts;
using WinClient.Core.Extensions;
using WinClient.Core.Mappings.Converters;
using WinClient.Core.Models;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;
using ConferenceType = WinClient.Domain.Enums.ConferenceType;

namespace WinClient.Core.DTOs;

public class ConferenceDto :
    IMapFrom<FavoriteMeetingModel>, 
    IMapFrom<RecentMeetingModel>,
    IMapFrom<SearchedMeetingModel>,
    IMapFrom<VideoAddress>, 
    IMapFrom<IncomingCall>,
    IMapFrom<MeetingLinkDto>
{
    public long Id { get; set; }
        
    public string? Name { get; set; }
    public string? DisplayName { get; set; }
    public string? Alias { get; set; }
    public string? Server { get; set; }
    public string? Pin { get; set; }
    public string? Description { get; set; }
    public bool Starred { get; set; }
    public ConferenceType Type { get; set; }
    public bool CameraMuted { get; set; }
    public bool MicrophoneMuted { get; set; }
    public MediaOption MediaOption { get; set; }
    public uint Bandwidth { get; set; }
    public bool PresentationStarted { get; set; }
    public DateTime? InitiatedAt { get; private set; }
    public DateTime? TerminatedAt { get; private set; }

    /// <summary>
    /// Returns Name if it has a non-whitespace character, else Description under the same test,
    /// else Alias as it stands, even if that is null or blank. For example, Name "  ", Description
    /// null and Alias "room1" give "room1".
    /// </summary>
    public string NameOrDescriptionOrAlias
    {
        get
        {
            if (!Name.IsNullOrEmptyOrWhiteSpace()) return Name;
            return !Description.IsNullOrEmptyOrWhiteSpace() ? Description : Alias;
        }
    }
        
    public void Initiate(
        ConferenceInfo? info = null,
        DateTime? startTime = null,
        bool? cameraMuted = null,
        bool? microphoneMuted = null,
        MediaOption? mediaOption = null)
    {
        if (info is not null)
        {
            // The connection type comes from the ToConferenceType extension. Only a point-to-point
            // connection also replaces Name with the name in info; other types keep the existing
            // name.
            Type = info.ConnectionType.ToConferenceType();

            if (Type is ConferenceType.PointToPoint)
            {
                Name = info.Name;
            }
        }

        // A null argument means keep what is there. The start time defaults to the local time now,
        // and each muting or media argument left null keeps the current value.
        InitiatedAt = startTime ?? DateTime.Now;
        CameraMuted = cameraMuted ?? CameraMuted;
        MicrophoneMuted = microphoneMuted ?? MicrophoneMuted;
        MediaOption = mediaOption ?? MediaOption;
    }

    public void Terminate()
    {
        TerminatedAt = DateTime.Now;
    }
        
    /// <summary>
    /// Each To* method needs the passed mapper to hold a map from ConferenceDto to the target type;
    /// without one, AutoMapper throws at call time.
    /// </summary>
    public SipConnection ToSipConnection(IMapper mapper)
    {
        return mapper.Map<SipConnection>(this);
    }
        
    public Conference ToConference(IMapper mapper)
    {
        return mapper.Map<Conference>(this);
    }

    public AttendedCall ToAttendedCall(IMapper mapper)
    {
        return mapper.Map<AttendedCall>(this);
    }

    public MissedCall ToMissedCall(IMapper mapper)
    {
        return mapper.Map<MissedCall>(this);
    }

    public void Mapping(Profile profile)
    {
        // Conference is mapped in here too, though it is not listed as an IMapFrom source. Every
        // map uses a dedicated converter, so AutoMapper's property-name matching never applies.
        profile.CreateMap<Conference, ConferenceDto>().ConvertUsing<ConferenceToConferenceDtoConverter>();
        profile.CreateMap<FavoriteMeetingModel, ConferenceDto>().ConvertUsing<FavoriteMeetingModelToConferenceDtoConverter>();
        profile.CreateMap<RecentMeetingModel, ConferenceDto>().ConvertUsing<RecentMeetingModelToConferenceDtoConverter>();
        profile.CreateMap<SearchedMeetingModel, ConferenceDto>().ConvertUsing<SearchedMeetingModelToConferenceDtoConverter>();
        profile.CreateMap<VideoAddress, ConferenceDto>().ConvertUsing<VideoAddressToConferenceDtoConverter>();
        profile.CreateMap<IncomingCall, ConferenceDto>().ConvertUsing<IncomingCallToConferenceDtoConverter>();
        profile.CreateMap<MeetingLinkDto, ConferenceDto>().ConvertUsing<MeetingLinkDtoToConferenceDtoConverter>();
    }
}
