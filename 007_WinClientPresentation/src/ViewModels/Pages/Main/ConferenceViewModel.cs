/*
 * Drives the in-meeting page. It holds observable state for the selected devices, mute flags, the
 * connection, the received presentation layout and the open side panels. It derives the visibility
 * flags the view binds to, and turns user commands into calls on the meeting orchestrator.
 * Generated change notifications link each raw field to the computed flags that read it, so one
 * setter refreshes every dependent binding. Video handles are taken from the orchestrator once at
 * construction, and the resize commands send surface sizes back to it. The class is declared as a
 * messenger recipient for presentation, leave, preview, device, settings, statistics and
 * orientation messages.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Windowing;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Configuration;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.ConferenceSettings;
using WinClient.Presentation.ViewModels.Widgets;
using Windows.Graphics;

namespace WinClient.Presentation.ViewModels.Pages.Main;

using Settings = global::WinClient.Core.Configuration.Settings;

public partial class ConferenceViewModel : PulseBasePageViewModel,
    IRecipient<ReceivePresentationClosedMessage>,
    IRecipient<SendPresentationStoppedMessage>,
    IRecipient<ConferenceLeavedMessage>,
    IRecipient<ConferencePreviewSwappedMessage>,
    IRecipient<ReloadDevicesMessage>,
    IRecipient<ConferenceSettingsClosedMessage>,
    IRecipient<ConferenceStatisticsOpenedMessage>,
    IRecipient<OrientationChangedMessage>,
    IDisposable
{
    private readonly IMainToastService toastService;
    private readonly IConferenceRepository conferenceRepo;
    private readonly IPowerService powerService;
    private readonly IActivationService activationService;
    /// <summary>
    /// Kept so that TitleBarVisible can resolve IAppResolver again on each read instead of holding
    /// a window reference.
    /// </summary>
    private readonly IServiceProvider serviceProvider;
    private readonly Settings settings;

    /// <summary>
    /// Every meeting action on this page goes through this orchestrator: participant actions,
    /// messages, DTMF tones, data sessions and video handle sizes.
    /// </summary>
    private readonly IMeetingOrchestrator meetingOrchestrator;
    private readonly IDeviceOrchestrator deviceOrchestrator;

    /// <summary>
    /// Holds the joined meeting's details. The log entries for a user leave and for an unexpected
    /// end read its Server, Alias and DisplayName.
    /// </summary>
    private ConferenceDto conference;
    /// <summary>
    /// A new timer is created each time StatisticsOpened becomes true, and it is disposed when
    /// StatisticsOpened becomes false.
    /// </summary>
    private System.Threading.Timer statisticsTimer;
    private ConnectionType connectionType;

    public ConferenceViewModel(
        IMainNavigationService navigationService,
        IConferenceSettingsNavigationService settingsNavigationService,
        IMainInteractionService interactionService,
        PulseEventSubscriber eventSubscriber,
        ILoggerFactory loggerFactory,
        IMainToastService toastService,
        IMeetingOrchestrator meetingOrchestrator,
        IDeviceOrchestrator deviceOrchestrator,
        IConferenceRepository conferenceRepo,
        IPowerService powerService,
        IActivationService activationService,
        IServiceProvider serviceProvider,
        Settings settings,
        SelfViewViewModel selfViewViewModel,
        ParticipantViewModel participantViewModel,
        ChatViewModel chatViewModel,
        CapturePickerViewModel capturePickerViewModel,
        DialPadViewModel dialPadViewModel,
        StatisticsViewModel statisticsViewModel)
        : base(navigationService, interactionService, eventSubscriber, loggerFactory)
    {
        this.toastService = toastService;
        this.meetingOrchestrator = meetingOrchestrator;
        this.deviceOrchestrator = deviceOrchestrator;
        this.conferenceRepo = conferenceRepo;
        this.powerService = powerService;
        this.activationService = activationService;
        this.serviceProvider = serviceProvider;
        this.settings = settings;

        // Both join pages open this page only once the meeting is connected, so the state starts
        // there: LeaveCommand can run, and a later Disconnected leaves (OnConnectionStateChanged).
        connectionState = ConnectionState.Connected;
        // These backing fields are written directly, so no change notifications and no partial
        // On...Changed hooks run while the object is being built.
        selfViewExpanded = true;
        // The three native video handles are fetched once here and then exposed as observable
        // properties, so the view can attach its video surfaces to them.
        selfPrimaryHandle = this.meetingOrchestrator.GetVideoHandle(VideoType.SelfPrimary);
        mainVideoHandle = this.meetingOrchestrator.GetVideoHandle(VideoType.Main);
        presoVideoHandle = this.meetingOrchestrator.GetVideoHandle(VideoType.Preso);

        // The settings frame navigates through this service; OnSettingsOpenedChanged uses it to
        // show the menu page with a snapshot of the current state.
        SettingsNavigationService = settingsNavigationService;

        // The child view models are the injected instances. OnConferenceChanged and
        // ToggleFullScreen push state into several of them, so the page and its widgets share one
        // set of objects.
        SelfViewViewModel = selfViewViewModel;

        ParticipantViewModel = participantViewModel;

        ChatViewModel = chatViewModel;

        CapturePickerViewModel = capturePickerViewModel;

        DialPadViewModel = dialPadViewModel;

        StatisticsViewModel = statisticsViewModel;
    }

    public IConferenceSettingsNavigationService SettingsNavigationService { get; }

    /// <summary>
    /// The title bar shows while the main window is not full screen (ShellViewModel.FullScreen).
    /// </summary>
    private bool TitleBarVisible => serviceProvider.GetRequiredService<IAppResolver>().MainWindow.PresenterKind != AppWindowPresenterKind.FullScreen;

    /// <summary>
    /// The log calls of this class write through the view model's logger with named properties.
    /// </summary>
    private ConferenceLog Log => new(Logger);

    /// <summary>
    /// A lightweight wrapper created anew on each Log access. Each overload picks a level, and all
    /// but LogDebug can attach named properties and an exception before the message is written.
    /// </summary>
    private readonly record struct ConferenceLog(ILogger Logger)
    {
        public void LogDebug(string message) => Logger.Debug().Message(message).Write();

        public void LogInformation(string message, KeyValuePair<string, object?>[]? properties = null) => Write(Logger.Info(), null, message, properties);

        public void LogError(string message, KeyValuePair<string, object?>[] properties) => Write(Logger.Error(), null, message, properties);

        public void LogError(Exception exception, string message, KeyValuePair<string, object?>[]? properties = null) => Write(Logger.Error(), exception, message, properties);

        private static void Write(ILoggingOperation operation, Exception? exception, string message, KeyValuePair<string, object?>[]? properties)
        {
            // A null properties array adds nothing. Otherwise each pair is added in array order,
            // then the exception if one is given, and finally the message is written.
            foreach (var (name, value) in properties ?? [])
            {
                operation.Add(name, value!);
            }

            (exception is null ? operation : operation.Exception(exception)).Message(message).Write();
        }
    }
    
    /// <summary>
    /// Changing the camera refreshes CameraDeviceState and both self-view flags, because all three
    /// read the device's State.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CameraDeviceState))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryActive))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryMinimizedActive))]
    private DeviceModel? selectedCameraDevice;
    
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))]
    private DeviceModel? selectedMicrophoneDevice;
    
    [ObservableProperty]
    private DeviceModel? selectedSpeakerDevice;
    
    /// <summary>
    /// Decides which video surfaces are shown. With Video, the camera, main and presentation flags
    /// can be true; with Preso, only PresoOnlyActive can be true. Changing it also runs
    /// OnSelectedMediaOptionChanged.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryActive))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryMinimizedActive))]
    [NotifyPropertyChangedFor(nameof(MainVideoActive))]
    [NotifyPropertyChangedFor(nameof(PresoMainActive))]
    [NotifyPropertyChangedFor(nameof(PresoVideoActive))]
    [NotifyPropertyChangedFor(nameof(PresoOnlyActive))]
    private MediaOption selectedMediaOption;
    
    /// <summary>
    /// Each change re-evaluates whether LeaveCommand can run (CanLeaveConference) and calls
    /// OnConnectionStateChanged.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(LeaveCommand))]
    private ConnectionState connectionState;
    
    /// <summary>
    /// Passed unchanged to the settings menu as ConferenceSettingsOptionsDto.Layout.
    /// </summary>
    [ObservableProperty]
    private string? layout;

    /// <summary>
    /// Together with the expanded, swapped and detached flags below, this chooses where the
    /// presentation and the main video are drawn; the computed *Active properties combine them.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MainVideoActive))]
    [NotifyPropertyChangedFor(nameof(PresoMainActive))]
    [NotifyPropertyChangedFor(nameof(PresoVideoActive))]
    [NotifyPropertyChangedFor(nameof(PresoOnlyActive))]
    private bool receivePresentationStarted;
    
    /// <summary>
    /// Expanded, swapped and detached are flipped only by their toggle commands and do not reset
    /// each other.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PresoMainActive))]
    [NotifyPropertyChangedFor(nameof(PresoVideoActive))]
    [NotifyPropertyChangedFor(nameof(MainFloatActive))]
    [NotifyPropertyChangedFor(nameof(PresoFloatActive))]
    private bool receivePresentationExpanded;
    
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MainFloatActive))]
    [NotifyPropertyChangedFor(nameof(PresoFloatActive))]
    private bool receivePresentationSwapped;
    
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PresoMainActive))]
    [NotifyPropertyChangedFor(nameof(PresoVideoActive))]
    [NotifyPropertyChangedFor(nameof(MainFloatActive))]
    [NotifyPropertyChangedFor(nameof(PresoFloatActive))]
    private bool receivePresentationDetached;

    [ObservableProperty]
    private bool handRaised;

    [ObservableProperty]
    private bool meetingLocked;

    [ObservableProperty]
    private bool guestsMuted;

    [ObservableProperty]
    private bool guestsCanUnmute;
    
    /// <summary>
    /// The participant list and the chat share the left panel. The toggle commands keep at most one
    /// of them open, and either one sets LeftPanelOpened.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(FadeOutAnimationSuspended))]
    [NotifyPropertyChangedFor(nameof(LeftPanelOpened))]
    private bool participantsExpanded;
    
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(FadeOutAnimationSuspended))]
    [NotifyPropertyChangedFor(nameof(LeftPanelOpened))]
    private bool chatExpanded;

    [ObservableProperty]
    private bool chatUnread;
    
    /// <summary>
    /// True while the user is choosing what to share. It suspends the fade-out animation and is
    /// cleared when the media option becomes Preso.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(FadeOutAnimationSuspended))]
    private bool sendPresentationInitiated;
    
    [ObservableProperty]
    private bool sendPresentationStarted;

    [ObservableProperty]
    private bool dialPadOpened;

    /// <summary>
    /// When true, the main video surface is hidden (MainVideoActive).
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MainVideoActive))]
    private bool previewSwapped;
    
    [ObservableProperty]
    private bool settingsOpened;

    [ObservableProperty]
    private bool statisticsOpened;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryActive))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryMinimizedActive))]
    private bool selfViewExpanded;

    /// <summary>
    /// This is the user's own mute choice. The device may still be muted temporarily while this
    /// stays false (TemporarilyMuteAudioAsync does this for the microphone).
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CameraDeviceState))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryActive))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryMinimizedActive))]
    private bool cameraMuted;
    
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))]
    private bool microphoneMuted;

    /// <summary>
    /// Native handles of the rendering surfaces, as returned by the orchestrator for each
    /// VideoType.
    /// </summary>
    [ObservableProperty]
    private nint selfPrimaryHandle;
    
    [ObservableProperty]
    private nint mainVideoHandle;
    
    [ObservableProperty]
    private nint presoVideoHandle;

    /// <summary>
    /// The user's mute wins over the device state, and no selected device gives None. Example:
    /// CameraMuted false with a device in state Active gives Active; CameraMuted true gives Muted
    /// whatever the device reports.
    /// </summary>
    public DeviceState CameraDeviceState => CameraMuted
        ? DeviceState.Muted
        : SelectedCameraDevice?.State
        ?? DeviceState.None;

    public DeviceState MicrophoneDeviceState => MicrophoneMuted
        ? DeviceState.Muted
        : SelectedMicrophoneDevice?.State
        ?? DeviceState.None;

    public SelfViewViewModel SelfViewViewModel { get; }
    public ParticipantViewModel ParticipantViewModel { get; }
    public ChatViewModel ChatViewModel { get; }
    public CapturePickerViewModel CapturePickerViewModel { get; }
    public DialPadViewModel DialPadViewModel { get; }

    public StatisticsViewModel StatisticsViewModel { get; set; }

    /// <summary>
    /// True when either side panel is open; the view uses it to reserve the left panel.
    /// </summary>
    public bool LeftPanelOpened => ParticipantsExpanded || ChatExpanded;

    /// <summary>
    /// The controls stay visible while any overlay is open: share picker, left panel, dial pad,
    /// settings or statistics.
    /// </summary>
    public bool FadeOutAnimationSuspended => SendPresentationInitiated || LeftPanelOpened || DialPadOpened || SettingsOpened || StatisticsOpened;

    /// <summary>
    /// Both self-view flags need an active camera and the Video option. SelfViewExpanded picks
    /// which one is true, so at most one of them holds.
    /// </summary>
    public bool SelfPrimaryActive => SelfViewExpanded && CameraDeviceState.Is(DeviceState.Active) && SelectedMediaOption.Is(MediaOption.Video);

    public bool SelfPrimaryMinimizedActive => !SelfViewExpanded && CameraDeviceState.Is(DeviceState.Active) && SelectedMediaOption.Is(MediaOption.Video);

    /// <summary>
    /// The main video shows only in Video mode when no presentation is being received and the
    /// preview is not swapped.
    /// </summary>
    public bool MainVideoActive => !ReceivePresentationStarted && !PreviewSwapped && SelectedMediaOption.Is(MediaOption.Video);

    /// <summary>
    /// Traced with a presentation started in Video mode and not detached. Not expanded: PresoMain
    /// and PresoVideo are both true. Expanded and not swapped: only PresoVideo and MainFloat.
    /// Expanded and swapped: only PresoMain and PresoFloat.
    /// </summary>
    public bool PresoMainActive => ReceivePresentationStarted && SelectedMediaOption.Is(MediaOption.Video) && (!ReceivePresentationExpanded || ReceivePresentationSwapped);

    public bool PresoVideoActive => ReceivePresentationStarted && !ReceivePresentationDetached && SelectedMediaOption.Is(MediaOption.Video) && (!ReceivePresentationExpanded || !ReceivePresentationSwapped);

    /// <summary>
    /// The two float flags read only the expanded, swapped and detached states, not whether a
    /// presentation is running or which media option is chosen.
    /// </summary>
    public bool MainFloatActive => ReceivePresentationExpanded && !ReceivePresentationSwapped && !ReceivePresentationDetached;

    public bool PresoFloatActive => ReceivePresentationExpanded && ReceivePresentationSwapped && !ReceivePresentationDetached;
    
    /// <summary>
    /// In Preso mode only the received presentation is shown, and only while one is running.
    /// </summary>
    public bool PresoOnlyActive => ReceivePresentationStarted && SelectedMediaOption.Is(MediaOption.Preso);

    #region Partial/Magic Methods

    /// <summary>
    /// A plain method rather than a generated hook. It forwards the meeting details to the capture
    /// picker, the participant list and the chat, in that order.
    /// </summary>
    private void OnConferenceChanged(ConferenceDto? conference)
    {
        CapturePickerViewModel.OnConferenceChanged(conference);
        ParticipantViewModel.OnConferenceChanged(conference);
        ChatViewModel.OnConferenceChanged(conference);
    }

    partial void OnConnectionStateChanged(ConnectionState connectionState)
    {
        // Only a disconnect that our own leave did not cause is logged, toasted and followed by an
        // automatic leave.
        if (connectionState.Is(ConnectionState.Disconnected) && !LeaveCommand.IsRunning)
        {
            // The log reads the server, alias and display name from the stored conference details.
            Log.LogError("Conference unexpectedly ended", [
                new("Conference.Server", conference.Server),
                new("Conference.Number", conference.Alias),
                new("Conference.ParticipantName", conference.DisplayName)
            ]);
            
            MakeCallEndedUnexpectedlyToast();
            // The leave runs without being awaited, so the property setter returns at once while
            // the page leaves in the background.
            _ = LeaveConferenceAsync(TimeSpan.FromSeconds(1));
        }
    }

    partial void OnCameraMutedChanged(bool cameraMuted)
    {
        // The capture picker receives every camera mute change.
        CapturePickerViewModel.OnCameraMutedChanged(cameraMuted);
    }

    partial void OnSelectedMediaOptionChanged(MediaOption selectedMediaOption)
    {
        // Once the media option is Preso, the share-initiated overlay is cleared, which also
        // removes it from FadeOutAnimationSuspended.
        if (selectedMediaOption.Is(MediaOption.Preso))
        {
            if (SendPresentationInitiated)
            {
                SendPresentationInitiated = false;
            }
        }
    }

    partial void OnDialPadOpenedChanged(bool value)
    {
        // Closing the dial pad clears the selected participant, so tones sent after it reopens go
        // to the call unless a participant is picked again (SendDtmfToneAsync).
        if (DialPadOpened is false)
        {
            ParticipantViewModel.SelectedParticipant = null;
        }
    }

    /// <summary>
    /// Runs on every change, opening or closing, and navigates the settings frame to the menu with
    /// a snapshot of the current state. Host and presentation-in-mix fall back to false when the
    /// own participant is unknown.
    /// </summary>
    partial void OnSettingsOpenedChanged(bool value)
    {
        var options = new ConferenceSettingsOptionsDto
        {
            Layout = Layout,
            IsHost = ParticipantViewModel.SelfParticipant?.IsHost ?? false,
            PresentationInMix = ParticipantViewModel.SelfParticipant?.NeedsPresentationInMix ?? false,
            CameraMuted = CameraMuted,
            MicrophoneMuted = MicrophoneMuted,
            MediaOption = SelectedMediaOption,
            CanChangeLayout = ParticipantViewModel.CanChangeLayout,
        };

        _ = SettingsNavigationService.NavigateToAsync<ConferenceMenuSettingsViewModel>(options, true);
    }

    partial void OnStatisticsOpenedChanged(bool value)
    {
        if (StatisticsOpened)
        {
            // The callback runs on a pool thread, first with no delay and then every 1000 ms
            // (TimeSpan.FromSeconds(1).TotalMilliseconds).
            statisticsTimer = new System.Threading.Timer(StatisticsTimerTicked, null, 0, (int)TimeSpan.FromSeconds(1).TotalMilliseconds);
        }
        else
        {
            // Closing statistics disposes the timer that opening created.
            statisticsTimer.DisposeAsync();
        }
    }

    #endregion

    #region Commands

    /// <summary>
    /// While a resize of this surface is running, new sizes are dropped, not queued. The
    /// continuation clears the field so the next request starts a new resize.
    /// </summary>
    private Task? resizeSelfPrimaryTask;
    [RelayCommand]
    private void ResizeSelfPrimary(SizeInt32 size)
    {
        if (resizeSelfPrimaryTask is not null)
        {
            return;
        }

        // Task.Run keeps the orchestrator's resize call off the UI thread.
        resizeSelfPrimaryTask = Task.Run(() =>
        {
            meetingOrchestrator.ResizeVideoHandle(VideoType.SelfPrimary, size.Width, size.Height);
        });

        resizeSelfPrimaryTask.ContinueWith(_ =>
        {
            resizeSelfPrimaryTask = null;
        });
    }

    /// <summary>
    /// Same drop-while-busy pattern as ResizeSelfPrimary, applied to the main video surface.
    /// </summary>
    private Task? resizeMainVideoTask;
    [RelayCommand]
    private void ResizeMainVideo(SizeInt32 size)
    {
        if (resizeMainVideoTask is not null)
        {
            return;
        }

        resizeMainVideoTask = Task.Run(() =>
        {
            meetingOrchestrator.ResizeVideoHandle(VideoType.Main, size.Width, size.Height);
        });

        resizeMainVideoTask.ContinueWith(_ =>
        {
            resizeMainVideoTask = null;
        });
    }

    /// <summary>
    /// Same drop-while-busy pattern, applied to the presentation surface.
    /// </summary>
    private Task? resizePresoVideoTask;
    [RelayCommand]
    private void ResizePreso(SizeInt32 size)
    {
        if (resizePresoVideoTask is not null)
        {
            return;
        }

        resizePresoVideoTask = Task.Run(() =>
        {
            meetingOrchestrator.ResizeVideoHandle(VideoType.Preso, size.Width, size.Height);
        });

        resizePresoVideoTask.ContinueWith(_ =>
        {
            resizePresoVideoTask = null;
        });
    }

    /// <summary>
    /// Calls that arrive while a resize is running await the same task instead of starting another,
    /// and each caller clears the field once it finishes. All three surfaces get one size.
    /// </summary>
    private Task? resizeTask;
    [RelayCommand]
    private async Task ResizeAsync(SizeChangedEventArgs e)
    {
        resizeTask ??= Task.Run(() =>
        {
            // The double sizes are cast to int, which truncates them: a width of 640.7 becomes
            // 640.
            meetingOrchestrator.ResizeVideoHandle(VideoType.SelfPrimary, (int)e.NewSize.Width, (int)e.NewSize.Height);
            meetingOrchestrator.ResizeVideoHandle(VideoType.Main, (int)e.NewSize.Width, (int)e.NewSize.Height);
            meetingOrchestrator.ResizeVideoHandle(VideoType.Preso, (int)e.NewSize.Width, (int)e.NewSize.Height);
        });

        try
        {
            await resizeTask;
        }
        finally
        {
            resizeTask = null;
        }

        Log.LogDebug($"ResizeSelfPrimary, ResizeMainVideo, ResizePreso | Height: {(int)e.NewSize.Height}, Width: {(int)e.NewSize.Width}");
    }

    /// <summary>
    /// TitleBarVisible is read before the message is sent, and that value decides the rest. If the
    /// title bar was hidden, every panel and sharing flag below becomes false; if it was shown,
    /// each flag keeps its value.
    /// </summary>
    [RelayCommand]
    private void ToggleFullScreen()
    {
        var visible = TitleBarVisible;

        Messenger.Send(new FullScreenSwitchedMessage(visible));

        SelfViewViewModel.PagePresenterVisible = visible;
        ParticipantViewModel.PagePresenterVisible = visible;
        ChatViewModel.PagePresenterVisible = visible;

        ParticipantsExpanded = visible && ParticipantsExpanded;
        ChatExpanded = visible && ChatExpanded;
        DialPadOpened = visible && DialPadOpened;
        SendPresentationInitiated = visible && SendPresentationInitiated;
        SendPresentationStarted = visible && SendPresentationStarted;
    }
    
    /// <summary>
    /// Leave is only possible while connecting, connected or reconnecting; once disconnecting or
    /// disconnected the command is disabled.
    /// </summary>
    private bool CanLeaveConference() => connectionState.IsOneOf(ConnectionState.Connecting, ConnectionState.Connected, ConnectionState.Reconnecting);

    [RelayCommand(CanExecute = nameof(CanLeaveConference))]
    private async Task LeaveAsync(bool requestedByUser)
    {
        // Only leaves the user asked for are logged here; an unexpected disconnect logs its own
        // entry in OnConnectionStateChanged.
        if (requestedByUser)
        {
            Log.LogInformation("Conference leaved by User", [
                new("Conference.Server", conference.Server),
                new("Conference.Number", conference.Alias),
                new("Conference.ParticipantName", conference.DisplayName)
            ]);
        }

        // The page closes (back to Recent) only when the leave was asked with a redirect.
        await LeaveConferenceAsync(redirect: requestedByUser);
    }

    [RelayCommand]
    private void MuteUnmuteAudio()
    {
        // The flag flips first, so MicrophoneDeviceState updates at once. The device call is not
        // awaited, so the command returns before the device changes.
        MicrophoneMuted = !MicrophoneMuted;

        _ = ToggleDeviceMutedAsync(SelectedMicrophoneDevice, MicrophoneMuted);

        Log.LogDebug($"Microphone has been {(MicrophoneMuted ? "muted" : "unmuted")} by User");
    }

    /// <summary>
    /// This acts only when the microphone is active. It mutes the device without changing the user's
    /// MicrophoneMuted choice, and failures are logged, not rethrown.
    /// </summary>
    [RelayCommand]
    private async Task TemporarilyMuteAudioAsync()
    {
        if (MicrophoneDeviceState.Is(DeviceState.Active))
        {
            try
            {
                await ToggleDeviceMutedAsync(SelectedMicrophoneDevice, true);

                Log.LogDebug("Microphone has been temporarily muted");
            }
            catch (Exception ex)
            {
                Log.LogError(ex, "Microphone cannot be temporarily muted");
            }
        }
    }

    [RelayCommand]
    private async Task TemporarilyUnmuteAudioAsync()
    {
        // Acts only when the device reports Muted while the user's MicrophoneMuted is false, so it
        // undoes a temporary mute and leaves a user mute in place.
        if (MicrophoneDeviceState.Is(DeviceState.Muted) && !MicrophoneMuted)
        {
            try
            {
                await ToggleDeviceMutedAsync(SelectedMicrophoneDevice, false);

                Log.LogDebug("Microphone has been temporarily unmuted");
            }
            catch (Exception ex)
            {
                Log.LogError(ex, "Microphone cannot be temporarily unmuted");
            }
        }
    }

    [RelayCommand]
    private void MuteUnmuteVideo()
    {
        // Same order as MuteUnmuteAudio: the camera flag flips first, then the device call runs
        // without being awaited.
        CameraMuted = !CameraMuted;

        _ = ToggleDeviceMutedAsync(SelectedCameraDevice, CameraMuted);

        Log.LogDebug($"Video has been {(CameraMuted ? "muted" : "unmuted")} by User");
    }

    [RelayCommand]
    private void ToggleReceivePresentationExpanded()
    {
        ReceivePresentationExpanded = !ReceivePresentationExpanded;
    }

    [RelayCommand]
    private void ToggleReceivePresentationSwapped(int panelRow)
    {
        // only row 0 can be swapped
        if (panelRow == 0)
        {
            ReceivePresentationSwapped = !ReceivePresentationSwapped;
        }
    }

    [RelayCommand]
    private void ToggleReceivePresentationDetached()
    {
        ReceivePresentationDetached = !ReceivePresentationDetached;
    }

    [RelayCommand]
    private void ToggleParticipantExpanded()
    {
        // Opening the participant list closes the chat. Closing the list leaves the chat as it is.
        ParticipantsExpanded = !ParticipantsExpanded;

        if (ParticipantsExpanded && ChatExpanded)
        {
            ChatExpanded = false;
        }
    }

    [RelayCommand]
    private void ToggleChatExpanded()
    {
        // Opening the chat closes the participant list. Closing the chat leaves the list as it is.
        ChatExpanded = !ChatExpanded;

        if (ChatExpanded && ParticipantsExpanded)
        {
            ParticipantsExpanded = false;
        }
    }

    [RelayCommand]
    private async Task ToggleSendPresentationInitiatedAsync()
    {
        // Initiating opens the presentation data session. Cancelling closes it only when no share
        // has started, so a running share keeps its session.
        SendPresentationInitiated = !SendPresentationInitiated;

        if (SendPresentationInitiated)
        {
            await meetingOrchestrator.OpenSessionAsync(DataSessionType.Presentation);
        }
        else if (!SendPresentationStarted)
        {
            await meetingOrchestrator.CloseSessionAsync(DataSessionType.Presentation);
        }
    }

    [RelayCommand]
    private async Task StartSharingAsync(DisplayDto display)
    {
        // The desktop of the chosen display is sent over the presentation session opened when
        // sharing was initiated; the capture picker view closes itself (its toggle command).
        await ConnectSelfViewAsync(display);
    }

    [RelayCommand]
    private async Task StopSharingAsync()
    {
        // While a presentation is being received, the presentation session stays open and the
        // media option is reset to Video instead.
        if (!ReceivePresentationStarted)
        {
            await DisconnectSelfViewAsync();
        }
        else
        {
            await meetingOrchestrator.DisconnectDesktopAsync();

            SelectedMediaOption = MediaOption.Video;
            PreviewSwapped = false;
        }

        // Sharing counts as stopped in both branches, even though only the first one disconnects
        // the self view.
        SendPresentationStarted = false;
    }

    [RelayCommand]
    private void ToggleDialPadOpened()
    {
        DialPadOpened = !DialPadOpened;
    }

    [RelayCommand]
    private async Task SendDtmfToneAsync(DtmfDigit[] digits)
    {
        try
        {
            // Tones go to the participant selected on the dial pad, or to the call.
            await meetingOrchestrator.SendDtmfAsync(new string(digits.Select(d => (char)d).ToArray()), ParticipantViewModel.SelectedParticipant?.Uid);
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Telephone keys tones cannot be sent", [new("Digits", digits)]);
        }
    }

    [RelayCommand]
    private async Task ToggleHandRaisedAsync()
    {
        // Unlike the host actions below, this call has no try/catch, so a failure propagates to
        // the command.
        await OnRaiseHandAsync();
    }

    [RelayCommand]
    private async Task ToggleMeetingLockedAsync()
    {
        try
        {
            await OnLockMeetingAsync();
        }
        catch (Exception ex)
        {
            // The logged MeetingLocked is the negation of the current value, that is, the state
            // that was requested.
            Log.LogError(ex, "Locking meeting by Host cannot be performed", [
                new("MeetingLocked", !MeetingLocked)
            ]);
        }
    }

    [RelayCommand]
    private async Task AdmitAllParticipantsAsync()
    {
        try
        {
            // Waiting participants are admitted one by one; the list is copied because admitted
            // participants leave it.
            foreach (var participant in ParticipantViewModel.WaitingParticipants.ToList())
            {
                // Admission is sequential, so the first failure ends the loop and leaves the
                // remaining participants waiting.
                await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Admit, participant.Uid);
            }
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Admitting all participants cannot be performed");
        }
    }

    [RelayCommand]
    private async Task LowerHandAllParticipantsAsync()
    {
        try
        {
            await LowerAllRaisedHandsAsync();
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Lowering hand for all participants cannot be performed");
        }
    }

    [RelayCommand]
    private async Task DisconnectAllParticipantsAsync()
    {
        try
        {
            await DisconnectParticipantsAsync();
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Disconnecting of all participants cannot be performed");
        }
    }

    [RelayCommand]
    private async Task MuteUnmuteAudioAllParticipantsAsync()
    {
        try
        {
            // GuestsMuted follows the meeting only when the action succeeds.
            await MuteAllParticipantsAsync();
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Muting audio for all participants cannot be performed");
        }
    }

    [RelayCommand]
    private async Task AllowDisallowToUnmuteAllParticipantsAsync()
    {
        try
        {
            await AllowUnmuteGuestsAsync();
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Allowing/Dissallowing all participants to unmute their audio cannot be performed");
        }
    }

    [RelayCommand]
    private async Task AdmitParticipantAsync(ParticipantModel? participant)
    {
        // The participant must still be in the waiting list, matched by Uid. A null participant or
        // one already admitted makes the command do nothing.
        var waitingParticipant = ParticipantViewModel.WaitingParticipants.FirstOrDefault(w => w.Uid == participant?.Uid);

        if (waitingParticipant is null)
        {
            return;
        }

        try
        {
            await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Admit, waitingParticipant.Uid);
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Admitting a paricipant cannot be performed", [new(nameof(participant), participant)]);
        }
    }

    [RelayCommand]
    private async Task DisconnectParticipantAsync(ParticipantModel? participant)
    {
        try
        {
            await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.Disconnect, participant!.Uid);
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Disconnecting of a paricipant cannot be performed", [new(nameof(participant), participant)]);
        }
    }

    [RelayCommand]
    private async Task MuteUnmuteParticipantVideoAsync(ParticipantModel? participant)
    {
        if (participant is null)
        {
            return;
        }

        try
        {
            // The local flag changes only after the orchestrator call succeeds, so a failure
            // leaves the model showing the old state.
            var muteVideo = !participant.IsVideoMuted;

            await meetingOrchestrator.ExecuteActionAsync(muteVideo ? ParticipantAction.MuteVideo : ParticipantAction.UnmuteVideo, participant.Uid);

            participant.IsVideoMuted = muteVideo;
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Muting/Unmuting video of a paricipant cannot be performed", [new(nameof(participant), participant)]);
        }
    }

    [RelayCommand]
    private async Task MuteUnmuteParticipantAudioAsync(ParticipantModel? participant)
    {
        if (participant is null)
        {
            return;
        }

        try
        {
            // Same rule as the video toggle: the server mute flag on the model changes only after
            // the action succeeds.
            var muteAudio = !participant.IsServerAudioMuted;

            await meetingOrchestrator.ExecuteActionAsync(muteAudio ? ParticipantAction.MuteAudio : ParticipantAction.UnmuteAudio, participant.Uid);

            participant.IsServerAudioMuted = muteAudio;
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Muting/Unmuting audio of a paricipant cannot be performed", [new(nameof(participant), participant)]);
        }
    }

    [RelayCommand]
    private async Task LowerHandParticipantAsync(ParticipantModel? participant)
    {
        try
        {
            await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.LowerHand, participant!.Uid);
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Lowering hand for a paricipant cannot be performed", [new(nameof(participant), participant)]);
        }
    }

    [RelayCommand]
    private async Task SpotlightParticipantAsync(ParticipantModel? participant)
    {
        try
        {
            // The action is chosen from the current Spotlighted value, and this command does not
            // change that value locally.
            var spotlight = !participant!.Spotlighted;

            await meetingOrchestrator.ExecuteActionAsync(spotlight ? ParticipantAction.Spotlight : ParticipantAction.Unspotlight, participant!.Uid);
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Sporlighting a paricipant cannot be performed", [new(nameof(participant), participant)]);
        }
    }

    [RelayCommand]
    private async Task MakeParticipantHostAsync(ParticipantModel? participant)
    {
        try
        {
            await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.MakeHost, participant!.Uid);
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Making a paricipant Host cannot be performed", [new(nameof(participant), participant)]);
        }
    }

    [RelayCommand]
    private async Task MakeParticipantGuestAsync(ParticipantModel? participant)
    {
        try
        {
            await meetingOrchestrator.ExecuteActionAsync(ParticipantAction.MakeGuest, participant!.Uid);
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Making a paricipant Guest cannot be performed", [new(nameof(participant), participant)]);
        }
    }

    [RelayCommand]
    private async Task SendMessageAllParticipantsAsync(string? messageText)
    {
        try
        {
            var sent = await meetingOrchestrator.SendMessageAsync(messageText!);

            // Only a message the send accepted is added to the local chat history.
            if (sent && ParticipantViewModel.SelfParticipant is { } self)
            {
                // The local entry is added only when the own participant is known, with sentSelf
                // marking it as the user's own message.
                ChatViewModel.AddAllMessage(self.Uid, self.Name, messageText!, sentSelf: true);
            }
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Sending text message to all participants cannot be performed", [new(nameof(messageText), messageText)]);
        }
    }

    [RelayCommand]
    private async Task SendMessageParticipantAsync((Guid ParticipantId, string? MessageText) item)
    {
        try
        {
            var participant = ParticipantViewModel.MeetingParticipants.FirstOrDefault(p => p.Uid == item.ParticipantId);

            // If the participant is not found, the message goes to everyone.
            var sent = await meetingOrchestrator.SendMessageAsync(item.MessageText!, participant?.Uid);

            if (sent && ParticipantViewModel.SelfParticipant is { } self)
            {
                ChatViewModel.AddOneMessage(item.ParticipantId, self.Uid, self.Name, item.MessageText!, sentSelf: true);
            }
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Sending text message to a single participant cannot be performed", [new(nameof(item), item)]);
        }
    }

    [RelayCommand]
    private async Task OpenMessageLinkAsync(Uri? uri)
    {
        try
        {
            // A null uri is ignored without an error; any other link opens after the user confirms.
            if (uri is null)
            {
                return;
            }

            await ShowPopupAsync(uri);
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Opening message link cannot be performed", [new(nameof(uri), uri)]);
        }
    }

    [RelayCommand]
    private void ToggleStatisticsOpened()
    {
        StatisticsOpened = !StatisticsOpened;
    }

    [RelayCommand]
    private void ToggleSelfViewExpanded()
    {
        SelfViewExpanded = !SelfViewExpanded;
    }

    [RelayCommand]
    private void ToggleSettingsOpened()
    {
        SettingsOpened = !SettingsOpened;
    }

    [RelayCommand]
    private async Task ConnectDevicesAsync()
    {
        // The microphone is connected first, then the camera, then the speaker. The self-view
        // preview is refreshed only after all three finish.
        await ConnectMicrophoneDeviceAsync();

        // The camera is selected with its mute state, so the mute applies to the newly selected
        // device.
        await ConnectCameraDeviceAsync();
        await ConnectSpeakerDeviceAsync();

        Log.LogDebug("Devices have been connected");

        SelfViewViewModel.UpdatePreview();
    }

    [RelayCommand]
    private async Task DisconnectDevicesAsync()
    {
        // The camera, then the microphone and then the speaker are cleared.
        await DisconnectDeviceAsync(SelectedCameraDevice);
        await DisconnectDeviceAsync(SelectedMicrophoneDevice);
        await DisconnectDeviceAsync(SelectedSpeakerDevice);

        Log.LogDebug("Devices have been disconnected");
    }

    [RelayCommand]
    private async Task ReleaseVideosAsync()
    {
        // The video containers are handed back before the page clears them.
        await ReleaseVideoAsync();

        Log.LogDebug("Video has been released");
    }

    [RelayCommand]
    private async Task PickCameraDeviceAsync()
    {
        // The chosen camera is connected with the current mute choice, so a muted camera stays
        // muted on the new device.
        await ConnectDeviceAsync(SelectedCameraDevice, CameraMuted);

        Log.LogDebug($"Camera device has been picked by User ({SelectedCameraDevice?.Uid})");
    }

    [RelayCommand]
    private async Task PickMicrophoneDeviceAsync()
    {
        try
        {
            // Only the microphone pick catches and logs failures; the camera and speaker picks let
            // them propagate.
            await ConnectDeviceAsync(SelectedMicrophoneDevice, MicrophoneMuted);

            Log.LogDebug($"Microphone has been picked by User ({SelectedMicrophoneDevice?.Uid})");
        }
        catch (Exception ex)
        {
            Log.LogError(ex, $"Microphone picking cannot be performed ({SelectedMicrophoneDevice?.Uid})");
        }
    }

    [RelayCommand]
    private async Task PickSpeakerDeviceAsync()
    {
        // The speaker has no mute state, so it is connected without a mute argument.
        await ConnectDeviceAsync(SelectedSpeakerDevice);

        Log.LogDebug($"Speaker has been picked by User ({SelectedSpeakerDevice?.Uid})");
    }

    [RelayCommand]
    private async Task OpenDevicePrivacySettingsAsync(object? additionalUri)
    {
        Uri defaultApplicationUri;
        
        // A Uri argument selects a specific privacy page, its text appended after "privacy-". Any
        // other argument, null included, opens the general privacy page of Windows Settings
        // through the ms-settings scheme.
        if (additionalUri is Uri uri)
        {
            defaultApplicationUri = new Uri($"ms-settings:privacy-{uri}");
            
            Log.LogInformation($"{nameof(defaultApplicationUri)} is [{uri}]");
        }
        else
        {
            defaultApplicationUri = new Uri($"ms-settings:privacy");
        }

        await global::Windows.System.Launcher.LaunchUriAsync(defaultApplicationUri);
    }

    #endregion
}
