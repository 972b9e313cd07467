/*
 * Presents a settings page that lists every video quality as a localized option and marks the
 * stored one as selected. When the user picks another option, the choice is saved through the
 * settings base class and then the meeting orchestrator is asked to apply it. The constructor
 * fills the option list before it sets the selection, because the selection is looked up in that
 * list.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using Quabelix.Logging;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Pages.ConferenceSettings;

using Settings = global::WinClient.Core.Configuration.Settings;

public partial class ConferenceQualitySettingsViewModel : SettingsBasePageViewModel
{
    private readonly IMeetingOrchestrator meetingOrchestrator;

    public ObservableCollection<SelectOptionDto> VideoQualities { get; } = [];

    public ConferenceQualitySettingsViewModel(ISettingsRepository settingsRepository,
        IConferenceSettingsNavigationService navigationService,
        IMainInteractionService interactionService,
        ILoggerFactory loggerFactory,
        IMeetingOrchestrator meetingOrchestrator,
        Settings settings)
        : base(settingsRepository, navigationService, interactionService, loggerFactory)
    {
        this.meetingOrchestrator = meetingOrchestrator;

        // One option per enum value. If the stored quality matches none of them, FirstOrDefault
        // below returns null and no option shows as selected.
        foreach (var option in Enum.GetValues<VideoQuality>())
        {
            AddOption(option);
        }

        // The stored quality shows as selected. The field is assigned rather than the generated
        // property, so building the page neither saves the setting again nor applies it to the
        // meeting (which would replace the bandwidth the meeting was joined with).
        selectedVideoQuality = VideoQualities.FirstOrDefault(o => o.Value.Equals(settings.VideoQuality));
    }

    [ObservableProperty]
    private SelectOptionDto? selectedVideoQuality;

    [InterceptProperty]
    async partial void OnSelectedVideoQualityChanged(SelectOptionDto? value)
    {
        // The option's value is turned back into the enum, and its name is the string that gets
        // saved.
        var enumQuality = value!.Value!.ParseEnum<VideoQuality>();

        await UpdateSettingsAsync(new UpdateSettingsDto
        {
            VideoQuality = enumQuality.ToString()
        });

        // This runs only after the save has finished, so the meeting is updated once the new
        // quality is stored. The call takes no quality argument.
        await meetingOrchestrator.SetVideoQualityAsync();
    }

    [RelayCommand]
    [InterceptCommand]
    private Task MenuBackAsync() => NavigationService.GoBackAsync();

    /// <summary>
    /// The label is the localized display name. The enum value itself is kept as Value, which the
    /// constructor compares with the stored setting.
    /// </summary>
    private void AddOption(VideoQuality option) => VideoQualities.Add(new SelectOptionDto(option.GetDisplayName().GetLocalized(), option));
}
