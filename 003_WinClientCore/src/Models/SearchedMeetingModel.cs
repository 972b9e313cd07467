/*
 * Display wrapper over a conference found by search, reading each value live from it. Only Starred
 * writes back, and it raises a change notification. AutoMapper converts the model either to a DTO
 * or to a new Conference.
 */
using AutoMapper;
using CommunityToolkit.Mvvm.ComponentModel;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Core.Mappings;

namespace WinClient.Core.Models;

public class SearchedMeetingModel(Conference conference) : ObservableObject
{
    public long ConferenceId => conference.Id;

    public string Name => conference.Name;

    public string Alias => conference.Address.Alias;

    public string Server => conference.Address.Server;

    public string Description => conference.Description;

    public bool Starred
    {
        get => conference.Starred;
        set => SetProperty(conference.Starred, value, conference, (c, s) => c.Starred = s);
    }

    /// <summary>
    /// Has no Alias fallback: if Name is blank, Description is returned even when Description is
    /// blank too.
    /// </summary>
    public string NameOrDescription =>
        Name.IsNullOrEmptyOrWhiteSpace() ?
        Description :
        Name;

    public string AvatarText => ExtractAvatarText();
    
    public string Address => conference.Address.ToString();

    public bool IsVmr => conference is MultiPointConference;

    public ConferenceDto ToConferenceDto(IMapper mapper)
    {
        return mapper.Map<ConferenceDto>(this);
    }

    public Conference ToConference(IMapper mapper, bool starred)
    {
        // The starred value is handed to the mapper as an option item keyed by
        // ConvertOptions.Starred.
        return mapper.Map<Conference>(this, options => options.Items[ConvertOptions.Starred] = starred);
    }

    private string ExtractAvatarText()
    {
        // Multi-point conferences get empty avatar text; every other conference uses the initial
        // of NameOrDescription.
        return IsVmr ? string.Empty : NameOrDescription.Initial();
    }
}
