/*
 * Display view of one call-history entry. Each value is read live from the wrapped Call and its
 * Conference on every access. Only Starred is writable: it writes through to the conference and
 * raises a change notification. AutoMapper turns the model into a ConferenceDto.
 */
using System.Globalization;
using AutoMapper;
using CommunityToolkit.Mvvm.ComponentModel;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;

namespace WinClient.Core.Models;

public class RecentMeetingModel(Call call) : ObservableObject
{
    public string HistoricName => call.Name;

    public long ConferenceId => call.Conference.Id;

    public string Name => call.Conference.Name;

    public string Alias => call.Conference.Address.Alias;

    public string Server => call.Conference.Address.Server;

    public string Description => call.Conference.Description;

    public DateTime OccurredAt => GetOccurrence();

    public bool Starred
    {
        get => call.Conference.Starred;
        // SetProperty compares the old and new values, assigns through the callback, and notifies
        // only on a real change.
        set => SetProperty(call.Conference.Starred, value, call, (c, s) => c.Conference.Starred = s);
    }

    /// <summary>
    /// The fallback order runs from Name to Description to Alias. A blank Name falls back to
    /// Description, and if Description is also blank, Alias is used.
    /// </summary>
    public string NameOrDescriptionOrAlias =>
        Name.IsNullOrEmptyOrWhiteSpace() ?
        Description.IsNullOrEmptyOrWhiteSpace() ? Alias :
        Description :
        Name;

    public TimeSpan? Duration => GetDuration();

    public bool Attended => call is AttendedCall;

    public string OccurTime => OccurredAt.ToString("HH:mm", CultureInfo.InvariantCulture);
    
    public string AvatarText => ExtractAvatarText();
    
    public bool IsVmr => call.Conference is MultiPointConference;

    public ConferenceDto ToConferenceDto(IMapper mapper)
    {
        return mapper.Map<ConferenceDto>(this);
    }

    /// <summary>
    /// Refreshes bindings when Starred has changed on the conference without going through this
    /// setter.
    /// </summary>
    public void NotifyStarredChanged()
    {
        OnPropertyChanged(nameof(Starred));
    }

    private string ExtractAvatarText()
    {
        return IsVmr ? string.Empty : NameOrDescriptionOrAlias.Initial();
    }

    /// <summary>
    /// Only attended and missed calls are mapped here; any other Call subtype throws
    /// NotImplementedException.
    /// </summary>
    private DateTime GetOccurrence()
    {
        return call switch
        {
            AttendedCall attendedCall => attendedCall.StartedAt,
            MissedCall missedCall => missedCall.MissedAt,
            _ => throw new NotImplementedException(),
        };
    }

    /// <summary>
    /// Null unless the call was attended; for example, a 10:00 start and a 10:45 end give 45
    /// minutes.
    /// </summary>
    private TimeSpan? GetDuration()
    {
        return call is AttendedCall attendedCall ? attendedCall.EndedAt - attendedCall.StartedAt : null;
    }
}
