/*
 * Backs a conference settings page for choosing a layout and switching whether the presentation is
 * mixed. Navigation supplies the current layout name, the mix flag and the host flag. Loading the
 * view fetches the available layouts from the meeting orchestrator and selects the one whose name
 * matches. Saving asks for confirmation, applies the layout and records it as the new baseline.
 * Selection changes keep each model's Selected flag in step with SelectedLayout.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Quabelix.Logging;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Pages.ConferenceSettings;

public partial class ConferenceLayoutSettingsViewModel : BasePageViewModel
{
    private readonly IMeetingOrchestrator meetingOrchestrator;
    /// <summary>
    /// Name of the layout last known to be in effect; CanSave compares the selection against it.
    /// </summary>
    private string defaultLayout;
    private bool defaultPresentationInMix;
    
    [ObservableProperty] private bool presentationInMix;
    /// <summary>
    /// Every change of the selection makes SaveCommand re-check CanSave.
    /// </summary>
    [ObservableProperty] [NotifyCanExecuteChangedFor(nameof(SaveCommand))] private LayoutModel? selectedLayout;
    [ObservableProperty] private bool isHost;
    
    public ObservableCollection<LayoutModel> Layouts = [];

    public ConferenceLayoutSettingsViewModel(IConferenceSettingsNavigationService navigationService,
        IMainInteractionService interactionService,
        IMeetingOrchestrator meetingOrchestrator,
        ILoggerFactory loggerFactory) 
        : base(navigationService, interactionService, loggerFactory)
    {
        this.meetingOrchestrator = meetingOrchestrator;
    }
    
    public override void OnNavigatedTo(object parameter)
    {
        base.OnNavigatedTo(parameter);
        
        // The parameter must be a ConferenceSettingsOptionsDto, because any other type makes this
        // cast throw.
        var options = (ConferenceSettingsOptionsDto) parameter;
        defaultLayout = options.Layout;
        defaultPresentationInMix = options.PresentationInMix;
        PresentationInMix = defaultPresentationInMix;
        IsHost = options.IsHost;
    }

    public override async Task OnViewLoadedAsync()
    {
        Layouts.AddRange(await meetingOrchestrator.GetLayoutsAsync());
        // Yields null when no name matches, leaving nothing selected, and throws if two layouts
        // share the matching name.
        SelectedLayout = Layouts.SingleOrDefault(l => l.Name == defaultLayout);
        OnPropertyChanged(nameof(Layouts));
    }

    [RelayCommand]
    [InterceptCommand]
    private Task MenuBackAsync()
    {
        return NavigationService.GoBackAsync(); 
    }

    [RelayCommand(CanExecute = nameof(CanSave))]
    [InterceptCommand]
    private async Task SaveAsync()
    {
        var title = "Conference_LayoutSettingsModalTitle".GetLocalized();
        var description = "Conference_LayoutSettingsModalDescription".GetLocalized();
        var result = await InteractionService.DisplayConfirmDialogAsync(title, description, DialogButton.OKCancel)
            .ConfigureAwait(false);
        // The orchestrator is called only after the user confirms, and the baseline moves only
        // when it reports success.
        if (result is true && await meetingOrchestrator.SetLayoutAsync(SelectedLayout))
        {
            defaultLayout = SelectedLayout!.Name;
        }
    }

    [RelayCommand]
    [InterceptCommand]
    private Task CancelAsync()
    {
        return SendMessageAsync(new ConferenceSettingsClosedMessage());
    }

    /// <summary>
    /// With a baseline of "A", selecting "B" enables Save and reselecting "A" disables it. With no
    /// selection, Save is enabled unless the baseline is also null.
    /// </summary>
    private bool CanSave() => SelectedLayout?.Name != defaultLayout;

    [InterceptProperty]
    partial void OnPresentationInMixChanged(bool value)
    {
        // An action is sent only when the value differs from the last one applied (first the one
        // received on navigation, so seeding the property in OnNavigatedTo sends nothing).
        if (PresentationInMix != defaultPresentationInMix)
        {
            defaultPresentationInMix = PresentationInMix;
            meetingOrchestrator.ExecuteActionAsync(PresentationInMix ? MeetingAction.EnableMixPresentation : MeetingAction.DisableMixPresentation);
        }
    }
    
    [InterceptProperty]
    partial void OnSelectedLayoutChanging(LayoutModel? value)
    {
        // Runs before the field is replaced, so SelectedLayout is still the outgoing item.
        if (SelectedLayout != null)
        {
            SelectedLayout.Selected = false;    
        }
    }
    
    [InterceptProperty]
    partial void OnSelectedLayoutChanged(LayoutModel? value)
    {
        // Runs after the field is replaced, so SelectedLayout is now the incoming item.
        if (SelectedLayout != null)
        {
            SelectedLayout.Selected = true;   
        }
    }
}
