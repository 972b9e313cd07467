/*
 * View model behind a conference search box. As the user types, it rebuilds a one-row placeholder
 * list and runs a repository search in a fresh service scope, replacing the grouped results each
 * time. On submit, it either joins the chosen suggestion or checks the typed text as an alias,
 * then opens the join page and sends a connection-prepared message. Starring moves an item between
 * groups and broadcasts its new state, and a NoSearchResults message reopens the suggestions with
 * that query. The tip flag is read from settings when the object is built and written back
 * whenever it changes.
 */
using AutoMapper;
using CommunityToolkit.Mvvm.Collections;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.UI.Xaml.Controls;
using Quabelix.Logging;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Core.Validation;
using WinClient.Domain.ValueObjects;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.Main;

namespace WinClient.Presentation.ViewModels.Widgets;

public partial class ConferenceSearchViewModel : BaseRecipientViewModel, IRecipient<NoSearchResults>
{
    private readonly IMainNavigationService navigationService;
    private readonly IServiceProvider serviceProvider;
    private readonly IMainInteractionService interactionService;
    private readonly IMainToastService toastService;
    private readonly INetworkService networkService;
    private readonly IMapper mapper;

    [ObservableProperty]
    private string query;

    [ObservableProperty]
    private bool showTip;

    [ObservableProperty]
    private bool showSuggestions;

    [ObservableProperty]
    private bool showNoResults;

    [ObservableProperty]
    private bool showNoNetwork;

    [ObservableProperty]
    private IList<SearchedMeetingModel> emptyItemsSource;

    /// <summary>
    /// Each search swaps in a new collection instead of editing this one, so the private setter and
    /// a manual change notice are what make the view rebind.
    /// </summary>
    public ObservableGroupedCollection<string, SearchedMeetingModel> SearchedConferences { get; private set; } = [];

    public ConferenceSearchViewModel(IMainNavigationService navigationService, IServiceProvider serviceProvider, IMainInteractionService interactionService, IMainToastService toastService, INetworkService networkService, IMapper mapper, Settings settings, ILoggerFactory loggerFactory, AccountViewModel accountViewModel) : base(loggerFactory)
    {
        this.navigationService = navigationService;
        this.serviceProvider = serviceProvider;
        this.interactionService = interactionService;
        this.toastService = toastService;
        this.networkService = networkService; 
        this.mapper = mapper;
        // This writes the backing field, not the property, so OnShowTipChanged does not run and no
        // settings write happens during construction.
        this.showTip = !settings.SearchTipDismissed;

        this.AccountViewModel = accountViewModel;

        // Switching the recipient on lets Receive get NoSearchResults messages from here on.
        IsActive = true;
    }

    public AccountViewModel AccountViewModel { get; }

    [RelayCommand, InterceptCommand]
    private async Task SuggestAsync(AutoSuggestBoxTextChangedEventArgs args)
    {
        // Suggest on user input
        if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
        {
            this.ShowNoResults = false;
            this.ShowNoNetwork = !this.networkService.IsNetworkAvailable();
            // A blank query gives a single placeholder row built from the account's sample
            // address. Otherwise the single row echoes the text, so typing "room1" yields a
            // NoSearchedMeetingModel for "room1".
            this.EmptyItemsSource = [ (SearchedMeetingModel)(StringExtensions.IsNullOrEmptyOrWhiteSpace(this.Query) ? new EmptySearchedMeetingModel(this.AccountViewModel.SampleAddress) : new NoSearchedMeetingModel(this.Query)) ];

            // Only text the user typed reaches this search, so text set by code does not start a
            // new search.
            await this.SearchAsync(this.Query).ConfigureAwait(true);
        }
    }

    [RelayCommand, InterceptCommand]
    private async Task SubmitAsync(AutoSuggestBoxQuerySubmittedEventArgs args)
    {
        // ChosenSuggestion is null when Enter is pressed without picking a row.
        var meeting = (SearchedMeetingModel)args.ChosenSuggestion;

        // A blank query with no picked row does nothing.
        if (!StringExtensions.IsNullOrEmptyOrWhiteSpace(this.Query) || meeting != null)
        {
            // The sample-address placeholder is not a real target, so picking it falls through to
            // the typed text instead.
            if (meeting != null && meeting is not EmptySearchedMeetingModel)
            {
                await this.JoinAsync(meeting).ConfigureAwait(true);
            }
            else
            {
                await this.TryJoinAsync(this.Query.Trim()).ConfigureAwait(true);
            }
        }
    }

    [RelayCommand, InterceptCommand]
    private async Task ToggleStarAsync(SearchedMeetingModel meeting)
    {
        // The repository is resolved in its own scope for this one operation.
        await this.serviceProvider.RunInScopeAsync<IConferenceRepository>(async conferenceRepo =>
        {
            var starred = await conferenceRepo.StarUnStarAsync(meeting).ConfigureAwait(true);
            // The old group is found from the original item and the new group from the returned
            // copy, so starring can move the item into a different group.
            var oldGroup = conferenceRepo.FindGroup(meeting);
            var newGroup = conferenceRepo.FindGroup(starred);

            this.SearchedConferences.ReplaceItem(meeting, starred, oldGroup, newGroup);

            // The original conference id is sent with the new starred flag.
            Messenger.Send(new StarredUnStarredMessage(meeting.ConferenceId, starred.Starred));
        });
    }

    [InterceptMessage] 
    public void Receive(NoSearchResults message)
    {
        ShowNoResults = true;
        ShowSuggestions = true;
        Query = message.Query;
    }

    private async Task SearchAsync(string searchQuery)
    {
        try
        {
            var searchResults = await this.serviceProvider.RunInScopeAsync<IConferenceRepository, IList<IGrouping<string, SearchedMeetingModel>>>(async conferenceRepo =>
            {
                return await conferenceRepo.SearchAsync(searchQuery).ConfigureAwait(true);
            });

            // Only FeatureDisabledException is handled here; in that case the previous results
            // stay in place.
            this.SearchedConferences = new ObservableGroupedCollection<string, SearchedMeetingModel>(searchResults);
            this.OnPropertyChanged(nameof(this.SearchedConferences));
        }
        catch (FeatureDisabledException exception)
        {
            await this.toastService.DisplayErrorMessageAsync(exception.Message).ConfigureAwait(false);
        }
    }

    private async Task JoinAsync(SearchedMeetingModel meeting)
    {
        // a typed address with no match is joinable only if it is a valid alias
        if (meeting is NoSearchedMeetingModel && !this.IsAliasQualified(meeting.Alias))
        {
            await this.interactionService.DisplayErrorDialogAsync(ResourceExtensions.GetLocalized("Error"), ResourceExtensions.GetLocalized("Search_QueryErrorModalDescription").FormatWith(meeting.Alias)).ConfigureAwait(false);
            return;
        }

        // The mapped DTO is the navigation parameter, and navigation is awaited before the message
        // goes out.
        var conference = meeting.ToConferenceDto(this.mapper);

        await this.navigationService.NavigateToAsync<JoinMainViewModel>(conference).ConfigureAwait(true);
        Messenger.Send(new ConnectionPreparedMessage(conference.NameOrDescriptionOrAlias));
    }

    private async Task TryJoinAsync(string searchQuery)
    {
        if (!this.IsAliasQualified(searchQuery))
        {
            await this.interactionService.DisplayErrorDialogAsync(ResourceExtensions.GetLocalized("Error"), ResourceExtensions.GetLocalized("Search_QueryErrorModalDescription").FormatWith(searchQuery)).ConfigureAwait(false);
            return;
        }

        // The string is converted to an address only after the alias check has passed.
        var address = (VideoAddress)searchQuery;
        var conference = address.ToConferenceDto(this.mapper);

        await this.navigationService.NavigateToAsync<JoinMainViewModel>(conference).ConfigureAwait(true);
        Messenger.Send(new ConnectionPreparedMessage(conference.NameOrDescriptionOrAlias));
    }

    private bool IsAliasQualified(string searchQuery)
    {
        var validator = new AliasValidator();
        // Signed-in users are checked with the registered-alias rule, and everyone else needs a
        // fully qualified alias.
        return this.AccountViewModel.IsSignedIn
            ? validator.ValidateRegisteredAlias(searchQuery)
            : validator.ValidateFullyQualifiedAlias(searchQuery);
    }

    private Task UpdateSettingsAsync(UpdateSettingsDto settingsDto) =>
        this.serviceProvider.RunInScopeAsync<ISettingsRepository>(async settingsRepo =>
        {
            // The update is saved first and the cached settings refreshed after it, so the refresh
            // sees the stored value.
            await settingsRepo.UpdateSettingsAsync(settingsDto).ConfigureAwait(false);
            await settingsRepo.SaveChangesAsync().ConfigureAwait(false);
            settingsRepo.RefreshSettings();
        }); 

    /// <summary>
    /// The setting is stored as the inverse of ShowTip, as text. Hiding the tip (false) stores
    /// "True". The write is not awaited.
    /// </summary>
    partial void OnShowTipChanged(bool value) => _ = this.UpdateSettingsAsync(new UpdateSettingsDto { SearchTipDismissed = (!this.ShowTip).ToString() });
}
