/*
 * Storage contract for Conference entities, built on the generic IRepository. It adds queries for
 * the most recent, recent, favorite and searched meetings, and turns incoming calls, call
 * notifications and meeting links into ConferenceDto values. It also records conferences as
 * attended or missed.
 */
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Core.DTOs;
using WinClient.Core.Models;
using WinClient.Domain.Entities.Base;

namespace WinClient.Core.Contracts.Repositories;

public interface IConferenceRepository : IRepository<Conference>
{
    Task<RecentMeetingModel> GetMostRecentAsync();

    /// <summary>
    /// Recent meetings come back grouped under a DateTime key, and searched meetings under a string
    /// key.
    /// </summary>
    Task<IList<IGrouping<DateTime, RecentMeetingModel>>> GetRecentsAsync();

    Task<IList<FavoriteMeetingModel>> GetFavoritesAsync();

    Task<ConferenceDto> GetIncomingAsync(IncomingCall incomingCall);

    Task<ConferenceDto> GetNotifiedAsync(CallNotificationDto notifiedCall);

    Task<ConferenceDto> GetLinkedAsync(MeetingLinkDto meetingLink);

    Task<IList<IGrouping<string, SearchedMeetingModel>>> SearchAsync(string textQuery);

    Task<SearchedMeetingModel> StarUnStarAsync(SearchedMeetingModel meeting);

    string FindGroup(SearchedMeetingModel meeting);

    Task UpsertAttendedAsync(ConferenceDto conference);

    Task UpsertMissedAsync(ConferenceDto conference);
}
