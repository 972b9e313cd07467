/*
 * Loads the current joining settings into observable fields and offers three media options to pick
 * from. After that, each property change hook writes only the changed value back through the base
 * class's UpdateSettingsAsync. A changed display name is also broadcast with SendMessageAsync.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Domain.Enums;
using Quabelix.Logging;
using WinClient.Presentation.Utilities.Extensions;
using MediaOption = WinClient.Domain.Enums.MediaOption;

namespace WinClient.Presentation.ViewModels.Pages.Settings;

/// <summary>
/// View model for the joining settings page.
/// </summary>
public partial class JoiningSettingsViewModel : SettingsBasePageViewModel
{
    /// <summary>
    /// Gets the AVMCU media options.
    /// </summary>
    public ObservableCollection<SelectOptionDto> MediaOptions { get; } = [];

    [ObservableProperty]
    private string name;

    [ObservableProperty] private bool nameEnabled;

    [ObservableProperty] private SelectOptionDto selectedMediaOption;

    [ObservableProperty] private bool cameraMuted;
    [ObservableProperty] private bool microphoneMuted;
    [ObservableProperty] private bool enableDualScreen;

    /// <summary>
    /// Initializes a new instance of the <see cref="JoiningSettingsViewModel"/> class.
    /// </summary>
    /// <param name="navigationService">The navigation service.</param>
    /// <param name="interactionService">The interaction service.</param>
    /// <param name="loggerFactory">The logger</param>
    /// <param name="identityService">The identity service</param>
    /// <param name="settingsRepo">The settings repository</param>
    /// <param name="settings">The app settings</param>
    public JoiningSettingsViewModel(
        ISettingsNavigationService navigationService,
        ISettingsInteractionService interactionService,
        ILoggerFactory loggerFactory,
        IIdentityService identityService,
        ISettingsRepository settingsRepo,
        WinClient.Core.Configuration.Settings settings
    ) : base(settingsRepo, navigationService, interactionService, loggerFactory)
    {
        // The backing fields are set directly rather than through the generated properties, so the
        // On...Changed hooks below don't run during construction and loading doesn't write the
        // settings straight back.
        name = settings.DisplayName;
        // The name can be edited only while the identity service reports the user as not
        // registered.
        nameEnabled = !identityService.IsRegistered;
        // A new SelectOptionDto is built from the stored enum, with the localized display name as
        // its text.
        selectedMediaOption = new SelectOptionDto(
            settings.MediaOption.GetDisplayName().GetLocalized(),
            settings.MediaOption
        );
        cameraMuted = settings.CameraMuted;
        microphoneMuted = settings.MicrophoneMuted;
        enableDualScreen = settings.EnableDualScreen;

        // These three values are the only choices offered, and this array's order is the order
        // shown in the list.
        new[] { MediaOption.Video, MediaOption.Audio, MediaOption.Preso }.ForEach(option =>
            MediaOptions.Add(new SelectOptionDto(option.GetDisplayName().GetLocalized(), option))
        );
    }

    [InterceptProperty]
    async partial void OnNameChanged(string value)
    {
        // The stored name is trimmed, but the message carries the untrimmed value: " Ann " is
        // saved as "Ann" and broadcast as " Ann ". With ConfigureAwait(false), sending the message
        // need not resume on the captured context.
        await UpdateSettingsAsync(new UpdateSettingsDto { DisplayName = Name.Trim() }).ConfigureAwait(false);
        await SendMessageAsync(new DisplayNameChangedMessage(value));
    }

    [InterceptProperty]
    partial void OnSelectedMediaOptionChanged(SelectOptionDto value)
    {
        // The option's value is parsed back into MediaOption and saved as its enum name, so Audio
        // is stored as "Audio".
        var option = value.Value.ParseEnum<MediaOption>();
        UpdateSettingsAsync(new UpdateSettingsDto { MediaOption = option.ToString() });
    }

    /// <summary>
    /// Boolean settings are stored as text through bool.ToString, giving "True" or "False"; the two
    /// hooks after this one work the same way.
    /// </summary>
    [InterceptProperty]
    partial void OnCameraMutedChanged(bool value)
        => UpdateSettingsAsync(new UpdateSettingsDto { CameraMuted = value.ToString() });

    [InterceptProperty]
    partial void OnMicrophoneMutedChanged(bool value)
        => UpdateSettingsAsync(new UpdateSettingsDto { MicrophoneMuted = value.ToString() });

    [InterceptProperty]
    partial void OnEnableDualScreenChanged(bool value)
        => UpdateSettingsAsync(new UpdateSettingsDto { EnableDualScreen = value.ToString() });
}
