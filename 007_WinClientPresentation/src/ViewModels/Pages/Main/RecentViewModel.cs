/*
 * Shows recent meetings grouped by date and keeps that list current. It loads the meetings when
 * the view loads, inserts the newest one when a missed-call message arrives, and applies star
 * changes made in the list or received as messages. A handler on the grouped collection keeps
 * NoRecents in step with whether any date group exists. Selecting a meeting maps it to a
 * conference DTO, sends a connection-prepared message and then navigates to the join page with
 * that DTO.
 */
using AutoMapper;
using CommunityToolkit.Mvvm.Collections;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Pages.Main;

public partial class RecentViewModel :
    PulseDataPageViewModel,
    IRecipient<StarredUnStarredMessage>,
    IRecipient<MissedCallMessage>
{
    private readonly IConferenceRepository conferenceRepo;
    private readonly IMapper mapper;

    public ObservableGroupedCollection<DateTime, RecentMeetingModel> Meetings { get; private set; } = new();
    [ObservableProperty]
    private bool noRecents;

    public RecentViewModel(
        IMainNavigationService navigationService,
        IMainInteractionService interactionService,
        ILoggerFactory loggerFactory,
        IConferenceRepository conferenceRepo,
        PulseEventSubscriber eventSubscriber,
        IMapper mapper) : base(conferenceRepo, navigationService, interactionService, eventSubscriber, loggerFactory)
    {
        this.conferenceRepo = conferenceRepo;
        this.mapper = mapper;

        // Set through the field, so no change notification is raised, and the value holds until
        // the collection first changes.
        noRecents = true;
    }

    public override async Task OnViewLoadedAsync()
    {
        var result = await conferenceRepo.GetRecentsAsync();

        Meetings.AddRange(new ObservableGroupedCollection<DateTime, RecentMeetingModel>(result));
    }

    [InterceptMessage]
    public void Receive(StarredUnStarredMessage message)
    {
        // Applies the received star state to the listed entries without saving it here.
        UpdateStarredMeetings(message.ConferenceId, message.Starred);
    }

    [InterceptMessage]
    public async void Receive(MissedCallMessage message)
    {
        var latestRecent = await conferenceRepo.GetMostRecentAsync();

        // Groups are sorted newest date first, and meetings inside a group newest time first. A
        // call at 14:00 goes above one at 09:00 on the same day, and a new day's group goes above
        // all older groups.
        Meetings.InsertItem(
            latestRecent.OccurredAt.Date,
            Comparer<DateTime>.Create((left, right) => Comparer<DateTime>.Default.Compare(right, left)),
            latestRecent,
            Comparer<RecentMeetingModel>.Create((left, right) => Comparer<DateTime>.Default.Compare(right.OccurredAt, left.OccurredAt)));
    }

    protected override void RegisterEvents()
    {
        Meetings.CollectionChanged += OnMeetingsCollectionChanged;
    }

    protected override void UnregisterEvents()
    {
        Meetings.CollectionChanged -= OnMeetingsCollectionChanged;
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task SelectMeetingAsync(RecentMeetingModel value)
    {
        var mappedConference = value.ToConferenceDto(mapper);

        await SendMessageAsync<ConnectionPreparedMessage>(new ConnectionPreparedMessage(value.NameOrDescriptionOrAlias));

        await NavigateToAsync<JoinMainViewModel>(mappedConference);
    }

    [RelayCommand]
    [InterceptCommand]
    private async Task ToggleStarMeetingAsync(RecentMeetingModel value)
    {
        var starred = !value.Starred;

        // Every entry with this conference id is updated, not just the clicked one, and the change
        // is then persisted through SaveChangesAsync.
        UpdateStarredMeetings(value.ConferenceId, starred);

        await SaveChangesAsync();
    }

    /// <summary>
    /// Only group additions and removals reach this handler, so Count is the number of date groups
    /// and NoRecents becomes true only when no group is left.
    /// </summary>
    private void OnMeetingsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        => NoRecents = Meetings.Count == 0;

    private void UpdateStarredMeetings(long conferenceId, bool starred)
    {
        var toggledMeetings = Meetings
            .SelectMany(g => g)
            .Where(m => m.ConferenceId == conferenceId);

        foreach (var meeting in toggledMeetings)
        {
            meeting.Starred = starred;
            meeting.NotifyStarredChanged();
        }
    }
}
