/*
 * Stores conferences and their call history through the shared database context of the
 * Repository<Conference> base class, and turns them into the models the client shows. Recent and
 * favorite lists come straight from stored calls and starred conferences. Incoming calls, call
 * notifications and meeting links are matched to a stored conference by alias and server, and the
 * result is turned into a ConferenceDto. Search goes to the meeting orchestrator's directory when
 * the identity service reports registration, or to local rows otherwise, and StarUnStarAsync moves
 * results between those groups. The upsert methods call no SaveChangesAsync of their own, so the
 * call rows they add persist only when the context is saved afterwards.
 */
using System.Linq.Expressions;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Domain.Entities;
using WinClient.Domain.Entities.Base;
using WinClient.Domain.Enums;
using WinClient.Domain.ValueObjects;
using WinClient.Domain.Constants;
using WinClient.Core.Mappings;

namespace WinClient.Infrastructure.Repositories;

public class ConferenceRepository : Repository<Conference>, IConferenceRepository
{
    private readonly IIdentityService identityService;
    private readonly IMapper mapper;
    private readonly IMeetingOrchestrator meetingOrchestrator;
    /// <summary>
    /// Its Host value is handed to every CloudSearchedMeetingModel built here, including the one
    /// StarUnStarAsync returns after deleting a row.
    /// </summary>
    private readonly Settings settings;

    public ConferenceRepository(
        IApplicationDbContext dbContext, 
        IIdentityService identityService, 
        IMapper mapper,
        IMeetingOrchestrator meetingOrchestrator,
        Settings settings) : base(dbContext)
    {
        this.identityService = identityService;
        this.mapper = mapper;
        this.meetingOrchestrator = meetingOrchestrator;
        this.settings = settings;
    }

    /// <summary>
    /// "Most recent" means the call with the highest Id, not the latest OccurredAt. LastAsync
    /// throws when there are no calls at all, so an empty history never yields a model.
    /// </summary>
    public async Task<RecentMeetingModel> GetMostRecentAsync()
    {
        Call? recentCall = await Context.Calls
            .Include(c => c.Conference)
            .OrderBy(m => m.Id)
            .LastAsync()
            .ConfigureAwait(false);

        return new RecentMeetingModel(recentCall);
    }

    /// <summary>
    /// Every call is loaded and then sorted and grouped in memory. GroupBy keeps the order in which
    /// keys first appear, so days come newest first and calls within a day newest first. For
    /// example, calls at 09:00 and 14:00 on one day and at 10:00 the day before give [day: 14:00,
    /// 09:00] then [day before: 10:00].
    /// </summary>
    public async Task<IList<IGrouping<DateTime, RecentMeetingModel>>> GetRecentsAsync()
    {
        return (await Context.Calls
            .Include(c => c.Conference)
            .ToListAsync()
            .ConfigureAwait(false))
            .Select(c => new RecentMeetingModel(c))
            .OrderByDescending(m => m.OccurredAt)
            .GroupBy(c => c.OccurredAt.Date)
            .ToList();
    }

    /// <summary>
    /// Only starred conferences are returned, whether or not they have any calls.
    /// </summary>
    public async Task<IList<FavoriteMeetingModel>> GetFavoritesAsync()
    {
        return (await Context.Conferences
            .Where(r => r.Starred)
            .ToListAsync()
            .ConfigureAwait(false))
			.ConvertAll(c => new FavoriteMeetingModel(c));
    }

    public async Task<ConferenceDto?> GetIncomingAsync(IncomingCall incomingCall)
    {
        // Both alias and server must match, so the same alias on another server is treated as an
        // unknown address.
        VideoAddress videoAddress = incomingCall.ToVideoAddress(mapper);
        Conference? conference = await GetAsync(c => c.Address.Alias == videoAddress.Alias && c.Address.Server == videoAddress.Server)
            .ConfigureAwait(false);
        
        // A stored meeting keeps its saved data, but the caller's display name replaces Name and
        // the media choice is reset (null: the default from settings). An unknown address is
        // built entirely from the incoming call.
        return conference is not null 
            ? conference.ToConferenceDto(mapper, 
                new KeyValuePair<string, object?>(ConvertOptions.Name, incomingCall.RemoteDisplayName),
                new KeyValuePair<string, object?>(ConvertOptions.MediaOption, null)) 
            : incomingCall.ToConferenceDto(mapper);
    }

    /// <summary>
    /// Only Name is overridden, by the caller name. Unlike GetIncomingAsync, no media option is
    /// passed and there is no branch that builds the DTO from the notification.
    /// </summary>
    public async Task<ConferenceDto?> GetNotifiedAsync(CallNotificationDto notifiedCall)
    {
        VideoAddress videoAddress = notifiedCall.ToVideoAddress(mapper);
        Conference? conference = await GetAsync(c => c.Address.Alias == videoAddress.Alias && c.Address.Server == videoAddress.Server)
            .ConfigureAwait(false);
        
        return conference.ToConferenceDto(mapper, 
            new KeyValuePair<string, object?>(ConvertOptions.Name, notifiedCall.CallerName));
    }

    public async Task<ConferenceDto?> GetLinkedAsync(MeetingLinkDto meetingLink)
    {
        // The link's alias string goes through VideoAddress's explicit conversion before the same
        // alias-and-server lookup.
        VideoAddress videoAddress = (VideoAddress)meetingLink.Alias;
        Conference? conference = await GetAsync(c => c.Address.Alias == videoAddress.Alias && c.Address.Server == videoAddress.Server)
            .ConfigureAwait(false);

        return conference is not null
            ? conference.ToConferenceDto(mapper, 
                new KeyValuePair<string, object?>(ConvertOptions.DisplayName, meetingLink.DisplayName),
                new KeyValuePair<string, object?>(ConvertOptions.Pin, meetingLink.Pin),
                new KeyValuePair<string, object?>(ConvertOptions.CameraMuted, meetingLink.CameraMuted),
                new KeyValuePair<string, object?>(ConvertOptions.MicrophoneMuted, meetingLink.MicrophoneMuted),
                new KeyValuePair<string, object?>(ConvertOptions.MediaOption, null),
                new KeyValuePair<string, object?>(ConvertOptions.Bandwidth, meetingLink.Bandwidth))
            : meetingLink.ToConferenceDto(mapper);
    }

    /// <summary>
    /// The query is trimmed before either search. Groups are sorted by key in descending order with
    /// the default string comparer, so their order follows the ConferenceGroups values.
    /// </summary>
    public async Task<IList<IGrouping<string, SearchedMeetingModel>>> SearchAsync(string textQuery)
    {
        return (await (identityService.IsRegistered 
                ? SearchCloudMeetingsAsync(textQuery.Trim())
                : SearchLocalMeetingsAsync(textQuery.Trim()))
            .ToListAsync()
            .ConfigureAwait(false))
            .GroupBy(FindGroup)
            .OrderByDescending(c => c.Key)
            .ToList();
    }

    /// <summary>
    /// Flips the star. A cloud-only result has no row yet, so a new conference is created with the
    /// new star and saved. A stored conference is loaded with its Calls so HasHistory can be
    /// checked. If it is now unstarred and has no history, the row is deleted and it comes back as
    /// a cloud model in the Directory group.
    /// </summary>
    public async Task<SearchedMeetingModel> StarUnStarAsync(SearchedMeetingModel meeting)
    {
        bool starred = !meeting.Starred;
        if (meeting is CloudSearchedMeetingModel)
        {
            var newConference = meeting.ToConference(mapper, starred);
            Context.Conferences.Add(newConference);
            await Context.SaveChangesAsync().ConfigureAwait(false);

            return new SearchedMeetingModel(newConference);
        }
        
        var conference = await Context.Conferences
            .Include(c => c.Calls)
            .FirstOrDefaultAsync(c => c.Id == meeting.ConferenceId)
            .ConfigureAwait(false);

        // The lookup is by Id only, and a row that no longer exists is not handled before this
        // assignment.
        conference.Starred = starred;
        if (!conference.Starred && !conference.HasHistory())
        {
            Context.Conferences.Remove(conference);
            await Context.SaveChangesAsync().ConfigureAwait(false);
            return new CloudSearchedMeetingModel(conference.ToConferenceAlias(mapper), settings.Host);
        }

        await Context.SaveChangesAsync().ConfigureAwait(false);
        return new SearchedMeetingModel(conference);
    }

    /// <summary>
    /// Cloud-only results go to Directory whatever their star. Stored ones go to Favorites when
    /// starred and to Recent otherwise.
    /// </summary>
    public string FindGroup(SearchedMeetingModel meeting)
    {
        if (meeting is CloudSearchedMeetingModel)
            return ConferenceGroups.Directory;

        return meeting.Starred ? ConferenceGroups.Favorites : ConferenceGroups.Recent;
    }

    /// <summary>
    /// The conference is created or updated first, so the attended call is attached to a tracked
    /// entity.
    /// </summary>
    public async Task UpsertAttendedAsync(ConferenceDto conference)
    {
        Conference c = await UpsertAsync(conference).ConfigureAwait(false);
        AttendedCall attendedCall = conference.ToAttendedCall(mapper);
        c.Calls.Add(attendedCall);
    }

    public async Task UpsertMissedAsync(ConferenceDto conference)
    {
        Conference c = await UpsertAsync(conference).ConfigureAwait(false);
        MissedCall missedCall = conference.ToMissedCall(mapper);
        c.Calls.Add(missedCall);
    }

    /// <summary>
    /// The lookup is by Id. A missing conference is mapped and added. An existing one has only Name
    /// and Address overwritten from the DTO, and its other stored values stay as they are.
    /// </summary>
    private async Task<Conference> UpsertAsync(ConferenceDto conference)
    {
        Conference? c = await GetAsync(conference.Id).ConfigureAwait(false);
        if (c is null)
        {
            c = conference.ToConference(mapper);
            Add(c);
        }
        else
        {
            c.Name = conference.Name;
            c.Address = VideoAddress.For(conference.Alias, conference.Server);
        }

        return c;
    }

    /// <summary>
    /// The directory lists aliases, and one query fetches the local conferences whose alias is
    /// among them. Stored matches are yielded first, then directory entries with no local row. For
    /// example, with directory aliases A and B and a stored A, the results are stored A then cloud
    /// B. Matching here uses the alias alone, not the server.
    /// </summary>
    private async IAsyncEnumerable<SearchedMeetingModel> SearchCloudMeetingsAsync(string text)
    {
        IList<ConferenceAlias> cloudMeetings = await meetingOrchestrator.SearchAsync(text).ConfigureAwait(false);
        List<string> cloudAliases = cloudMeetings.Select(c => c.Alias).ToList();

        List<Conference> localCloudMeetings = await Context.Conferences
            .Where(SearchBy(cloudAliases))
            .ToListAsync()
            .ConfigureAwait(false);

        List<string> localAliases = localCloudMeetings
            .Select(m => m.Address.Alias)
            .ToList();
        
        IEnumerable<SearchedMeetingModel> storedCloudMeetings = localCloudMeetings
            .Select(c => new SearchedMeetingModel(c));
        
        var cloudOnlyMeetings = cloudMeetings
            .Where(c => !localAliases.Contains(c.Alias))
            .Select(c => new CloudSearchedMeetingModel(c, settings.Host));

        foreach (SearchedMeetingModel meeting in storedCloudMeetings)
        {
            yield return meeting;
        }

        foreach (CloudSearchedMeetingModel meeting in cloudOnlyMeetings)
        {
            yield return meeting;
        }
    }

    /// <summary>
    /// The search is a substring match on the alias. Calls are included so the models can read each
    /// conference's history.
    /// </summary>
    private async IAsyncEnumerable<SearchedMeetingModel> SearchLocalMeetingsAsync(string text)
    {
        List<Conference> conferences = await Context.Conferences
            .Where(SearchBy(text)).Include(c => c.Calls).ToListAsync().ConfigureAwait(false);

        IEnumerable<SearchedMeetingModel> localMeetings = conferences
            .Select(c => new SearchedMeetingModel(c));

        foreach (SearchedMeetingModel meeting in localMeetings)
        {
            yield return meeting;
        }
    }

    /// <summary>
    /// The predicate is returned as an expression tree so EF Core can translate it into the query
    /// rather than filter in memory.
    /// </summary>
    private Expression<Func<Conference, bool>> SearchBy(string text)
    {
        return conference => conference.Address.Alias.Contains(text);
    }

    /// <summary>
    /// EF Core translates Contains on the captured list into a membership test, so one query covers
    /// every alias from the directory.
    /// </summary>
    private Expression<Func<Conference, bool>> SearchBy(List<string> aliases)
    {
        return conference => aliases.Contains(conference.Address.Alias);
    }
}
