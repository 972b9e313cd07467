/*
 * Shows the user's starred meetings and keeps that list current. OnViewLoadedAsync fills Meetings
 * from conferenceRepo.GetFavoritesAsync. A StarredUnStarredMessage either reloads the whole list,
 * when a meeting was starred, or removes the matching entry, when one was unstarred.
 * RegisterEvents attaches a CollectionChanged handler that recomputes NoFavorites after each
 * change to Meetings. Selecting a meeting sends a ConnectionPreparedMessage and then navigates to
 * the join page with a conference DTO.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Utilities.Middleware;


namespace WinClient.Presentation.ViewModels.Pages.Main;

public partial class FavoritesViewModel : PulseDataPageViewModel, IRecipient<StarredUnStarredMessage>
{
	private readonly AutoMapper.IMapper mapper;
	private readonly IConferenceRepository conferenceRepo;
	public ObservableCollection<FavoriteMeetingModel> Meetings { get; } = [];

	[ObservableProperty]
	private bool noFavorites;

	public FavoritesViewModel(
		IMainNavigationService navigationService,
		IMainInteractionService interactionService,
		ILoggerFactory loggerFactory,
		IConferenceRepository conferenceRepo,
		PulseEventSubscriber eventSubscriber,
		AutoMapper.IMapper mapper
		) : base(conferenceRepo, navigationService, interactionService, eventSubscriber, loggerFactory)
	{
		this.conferenceRepo = conferenceRepo;
		this.mapper = mapper;
		// Starts true and is recomputed only when Meetings raises CollectionChanged.
		noFavorites = true;
	}

	public override async Task OnViewLoadedAsync()
	{
		var favorites = await conferenceRepo.GetFavoritesAsync();
		Meetings.AddRange(favorites);
	}

	[InterceptMessage]
	public async void Receive(StarredUnStarredMessage message)
	{
		if (message.Starred)
		{
			// Pending repository changes are cleared before re-reading. The list is then rebuilt
			// in full rather than gaining a single inserted item.
			conferenceRepo.ClearChanges();
			var meetings = await conferenceRepo.GetFavoritesAsync();
			Meetings.Clear();
			Meetings.AddRange(meetings);
		}
		else
		{
			// Single needs exactly one meeting with this ConferenceId and throws if there are none
			// or several.
			var model = Meetings.Single(m => m.ConferenceId == message.ConferenceId);
			Meetings.Remove(model);
		}
	}

	[InterceptCommand]
	[RelayCommand]
	private async Task SelectMeetingAsync(FavoriteMeetingModel value)
	{
		// The DTO is mapped from the selected model first, then passed as the navigation parameter
		// after the connection message is sent.
		var conference = value.ToConferenceDto(mapper);
		await SendMessageAsync(new ConnectionPreparedMessage(value.NameOrDescriptionOrAlias));
		await NavigateToAsync<JoinMainViewModel>(conference);
	}

	[RelayCommand]
	[InterceptCommand]
	private async Task ToggleStarMeetingAsync(FavoriteMeetingModel value)
	{
		// The meeting is unstarred and saved before it leaves the list. Removing it raises
		// CollectionChanged, which updates NoFavorites.
		value.Starred = false;
		await SaveChangesAsync();
		Meetings.Remove(value);
	}

	protected override void RegisterEvents()
	{
		Meetings.CollectionChanged += OnMeetingsCollectionChanged;
	}

	protected override void UnregisterEvents()
	{
		Meetings.CollectionChanged -= OnMeetingsCollectionChanged;
	}

	private void OnMeetingsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
	{
		// Example: removing the last of one favorite leaves Meetings empty, so NoFavorites becomes
		// true; adding one makes it false.
		NoFavorites = !Meetings.Any();
	}
}
