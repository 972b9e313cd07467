/*
 * Backs the developer tools settings page: four boolean toggles are seeded from the current
 * Settings and, when changed, each writes its new value as a string through the base class's
 * UpdateSettingsAsync. Turning insecure connections on or off waits for that write, then
 * relaunches the executable and shows a localized error dialog if the relaunch fails. A command
 * sends a deliberately malformed video frame to the meeting orchestrator to exercise crash
 * handling.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Media;
using Quabelix.PulseSharp.Api.Domain;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using System.Diagnostics;
using Quabelix.Logging;

namespace WinClient.Presentation.ViewModels.Pages.Settings;

using Settings = global::WinClient.Core.Configuration.Settings;

/// <summary>
/// View model for the developer tools settings page.
/// </summary>
public partial class DevToolsSettingsViewModel : SettingsBasePageViewModel
{
    #region Dependencies

    /// <summary>
    /// Used only by the test crash command.
    /// </summary>
    readonly IMeetingOrchestrator meetingOrchestrator;

    #endregion

    #region Constructor

    public DevToolsSettingsViewModel(
        ISettingsNavigationService navigationService,
        ISettingsInteractionService interactionService,
        IMeetingOrchestrator meetingOrchestrator,
        ILoggerFactory loggerFactory,
        ISettingsRepository settingsRepo,
        Settings settings
        ) : base(settingsRepo, navigationService, interactionService, loggerFactory)
    {
        // Store dependencies
        this.meetingOrchestrator = meetingOrchestrator;

        // Load settings
        enableSmoothNavigation = settings.EnableSmoothNavigation;
        // Assigning the backing fields rather than the generated properties keeps the On...Changed
        // handlers from running, so loading does not write the same values back.
        enableDirectMedia = settings.EnableDirectMedia;
        allowUnregisteredMode = settings.AllowUnregisteredMode;
        allowInsecureConnections = settings.AllowInsecureConnections;
    }

    #endregion

    #region Observable Properties & Partial Methods

    /// <summary>
    /// The value is stored as bool.ToString(), that is "True" or "False". The update call is not
    /// awaited, so a failed save is not reported here.
    /// </summary>
    [ObservableProperty] private bool enableSmoothNavigation;
    [InterceptProperty]
    partial void OnEnableSmoothNavigationChanged(bool value)
    {
        // Persist
        _ = UpdateSettingsAsync(new() { EnableSmoothNavigation = value.ToString() });
    }

    [ObservableProperty] private bool enableDirectMedia;
    [InterceptProperty]
    partial void OnEnableDirectMediaChanged(bool value)
    {
        // Persist
        _ = UpdateSettingsAsync(new() { EnableDirectMedia = value.ToString() });
    }

    [ObservableProperty] private bool allowUnregisteredMode;
    [InterceptProperty]
    partial void OnAllowUnregisteredModeChanged(bool value)
    {
        // Persist
        _ = UpdateSettingsAsync(new() { AllowUnregisteredMode = value.ToString() });
    }

    /// <summary>
    /// Unlike the other toggles, the save is awaited before restarting so the new process reads the
    /// updated value. Restart ends this process when it succeeds, so the dialog only appears when
    /// it returns false.
    /// </summary>
    [ObservableProperty] private bool allowInsecureConnections;
    [InterceptProperty]
    async partial void OnAllowInsecureConnectionsChanged(bool value)
    {
        // Persist
        await UpdateSettingsAsync(new() { AllowInsecureConnections = value.ToString() });

        // Restart app
        if (!Restart())
        {
            await InteractionService.DisplayErrorDialogAsync(
                    "Error".GetLocalized(),
                    "DevTools_RestartFailedModalDescription".GetLocalized()
                );
        }
    }

    #endregion

    #region Commands

    /// <summary>
    /// Sends a one-byte buffer with a 0x0 resolution. The returned task is passed straight through,
    /// so any exception reaches the command's caller.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    Task ForceTestCrashAsync()
    {
        // Force throwing a random thread exception that should be handled by our
        // safety net and we should be able to extract the call stack to see where the exception originated
        return meetingOrchestrator.SendVideoFrameAsync(new VideoFrame(new byte[] {1}, new FrameResolution(0, 0)));
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// With elevated set to true, the "runas" verb asks the shell for an administrator launch. The
    /// only caller uses the default, false.
    /// </summary>
    bool Restart(bool elevated = false)
    {
        var info = new ProcessStartInfo
        {
            FileName = Environment.ProcessPath!,
            UseShellExecute = true,
            Verb = elevated ? "runas" : string.Empty
        };

        try
        {
            // The new instance is started first. If Start throws, Exit is skipped, false is
            // returned and the current process keeps running.
            _ = Process.Start(info);
            Environment.Exit(0); // Terminate current process
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    #endregion
}
