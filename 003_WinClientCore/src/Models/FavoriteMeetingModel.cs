/*
 * Observable view over a stored Conference. Read-only properties expose its id, name, address
 * parts and description. Starred writes through to the conference and raises a notification when
 * the value changes. Display helpers fall back from name to description to alias.
 */
using AutoMapper;
using CommunityToolkit.Mvvm.ComponentModel;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;

namespace WinClient.Core.Models;

public class FavoriteMeetingModel(Conference conference) : ObservableObject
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

    public string NameOrDescription =>
        Name.IsNullOrEmptyOrWhiteSpace()
            ? Description
            : Name;

    /// <summary>
    /// Falls back in order: a blank or whitespace-only name yields Description, and if that is
    /// blank too, Alias.
    /// </summary>
    public string NameOrDescriptionOrAlias =>
        Name.IsNullOrEmptyOrWhiteSpace()
            ? Description.IsNullOrEmptyOrWhiteSpace()
                ? Alias
                : Description
            : Name;

    public string AvatarText => ExtractAvatarText();

    public bool IsVmr => conference is MultiPointConference;

    public ConferenceDto ToConferenceDto(IMapper mapper) => mapper.Map<ConferenceDto>(this);

    private string ExtractAvatarText()
    {
        // Multipoint conferences get no avatar text. Other conferences get the Initial of the
        // first non-blank value among name, description and alias.
        if (IsVmr)
            return string.Empty;

        return NameOrDescriptionOrAlias.Initial();
    }
}
