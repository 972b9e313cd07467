using System;
using System.ComponentModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.WinUI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Internal;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Windows;
using Windows.Graphics;
using Windows.System;
using WinUIEx;
using DispatcherQueue = Microsoft.UI.Dispatching.DispatcherQueue;

namespace WinClient.Presentation.ViewModels.Pages.ConferencePreview;

/// <summary>
/// The conference preview view model.
/// </summary>
public partial class ConferencePreviewViewModel : BaseRecipientViewModel
{
    private readonly IDeviceRepository deviceRepo;
    private readonly PulseEventSubscriber eventSubscriber;
    private readonly IMeetingOrchestrator meetingOrchestrator;
    private readonly IDeviceOrchestrator deviceOrchestrator;
    private readonly ConferencePreviewWindow window;
    private readonly DispatcherQueue dispatcherQueue;

    /// <summary>
    /// Initializes a new instance of the <see cref="ConferencePreviewViewModel"/> class.
    /// </summary>
    public ConferencePreviewViewModel(IDeviceRepository deviceRepo, IAppResolver appResolver, PulseEventSubscriber eventSubscriber, IMeetingOrchestrator meetingOrchestrator, IDeviceOrchestrator deviceOrchestrator, ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        this.deviceRepo = deviceRepo;
        this.eventSubscriber = eventSubscriber;
        this.meetingOrchestrator = meetingOrchestrator;
        this.deviceOrchestrator = deviceOrchestrator;
        window = appResolver.ConferencePreviewWindow;
        // This dispatcher is the one used to marshal every pulse event onto the preview window's
        // UI thread.
        dispatcherQueue = appResolver.ConferencePreviewWindow.DispatcherQueue;
        // The main video handle is read once, and ResizeMainVideo later resizes that same handle.
        MainVideoHandle = meetingOrchestrator.GetVideoHandle(VideoType.Main);
        // Event handlers stay attached until RequestCloseAsync runs.
        RegisterEvents();
    }

    /// <summary>
    /// Gets or sets the target monitor.
    /// </summary>
    /// <value>
    /// The target monitor.
    /// </value>
    [ObservableProperty]
    public partial MonitorDto? TargetMonitor { get; set; }

    /// <summary>
    /// Gets or sets the selected camera device.
    /// </summary>
    /// <value>
    /// The selected camera device.
    /// </value>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CameraDeviceState))]
    public partial DeviceModel? SelectedCameraDevice { get; set; }

    /// <summary>
    /// Gets or sets the selected microphone device.
    /// </summary>
    /// <value>
    /// The selected microphone device.
    /// </value>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))]
    public partial DeviceModel? SelectedMicrophoneDevice { get; set; }

    /// <summary>
    /// Gets or sets the selected media option.
    /// </summary>
    /// <value>
    /// The selected media option.
    /// </value>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MainVideoActive))]
    public partial MediaOption SelectedMediaOption { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether guests can unmute.
    /// </summary>
    /// <value>
    /// A value indicating whether guests can unmute.
    /// </value>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanUnmute))]
    public partial bool GuestsCanUnmute { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is host.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is host; otherwise, <c>false</c>.
    /// </value>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanUnmute))]
    public partial bool IsHost { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is server audio muted.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is server audio muted; otherwise, <c>false</c>.
    /// </value>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanUnmute))]
    public partial bool IsServerAudioMuted { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="ConferencePreviewViewModel"/> is camera muted.
    /// </summary>
    /// <value>
    ///   <c>true</c> if camera muted; otherwise, <c>false</c>.
    /// </value>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CameraDeviceState))]
    public partial bool CameraMuted { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [microphone muted].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [microphone muted]; otherwise, <c>false</c>.
    /// </value>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))]
    public partial bool MicrophoneMuted { get; set; }

    /// <summary>
    /// Gets or sets the main video handle.
    /// </summary>
    /// <value>
    /// The main video handle.
    /// </value>
    [ObservableProperty]
    public partial nint MainVideoHandle { get; set; }

    /// <summary>
    /// The device state.
    /// </summary>
    /// <value>
    /// The device state.
    /// </value>
    public DeviceState CameraDeviceState =>
        CameraMuted
        ? DeviceState.Muted
        : SelectedCameraDevice?.State ?? DeviceState.None;

    /// <summary>
    /// The microphone device state.
    /// </summary>
    /// <value>
    /// The microphone device state.
    /// </value>
    public DeviceState MicrophoneDeviceState =>
        MicrophoneMuted
        ? DeviceState.Muted
        : SelectedMicrophoneDevice?.State ?? DeviceState.None;

    /// <summary>
    /// A value indicating whether this <see cref="ConferencePreviewViewModel"/> is can unmute.
    /// </summary>
    /// <value>
    ///   <c>true</c> if can unmute; otherwise, <c>false</c>.
    /// </value>
    public bool CanUnmute =>
        IsHost is true || IsServerAudioMuted is false || GuestsCanUnmute is true;

    /// <summary>
    /// Gets a value indicating whether [main video active].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [main video active]; otherwise, <c>false</c>.
    /// </value>
    public bool MainVideoActive =>
        SelectedMediaOption.Is(MediaOption.Video);

    /// <inheritdoc/>
    public Task<bool> RequestCloseAsync()
    {
        // Handlers are detached when a close is requested, so pulse events stop updating this view
        // model. The close is always allowed.
        UnRegisterEvents();
        return Task.FromResult(true);
    }

    /// <inheritdoc/>
    public Task<bool> CloseAsync()
    {
        // Closing the preview swaps back to the full meeting instead of ending it.
        ExpandCommand.Execute(null);
        return Task.FromResult(true);
    }

    internal async Task OnViewLoadedAsync(Page view)
    {
        // The camera is loaded first. Each assignment attaches its PropertyChanged handler through
        // the matching On...Changed method.
        SelectedCameraDevice = await deviceRepo.GetSelectedCameraAsync();
        SelectedMicrophoneDevice = await deviceRepo.GetSelectedMicrophoneAsync();
    }

    private void SelectedCameraDevice_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only State feeds CameraDeviceState, so other property changes are ignored.
        if (e.PropertyName == nameof(DeviceModel.State))
        {
            OnPropertyChanged(nameof(CameraDeviceState));
        }
    }

    private void SelectedMicrophoneDevice_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only State feeds MicrophoneDeviceState, so other property changes are ignored.
        if (e.PropertyName == nameof(DeviceModel.State))
        {
            OnPropertyChanged(nameof(MicrophoneDeviceState));
        }
    }

    private void OnConferenceUpdated(ConferenceUpdatedEventArgs args)
    {
        // Conference events may arrive off the UI thread, so the update is queued on the preview
        // window's dispatcher because GuestsCanUnmute is bound and feeds CanUnmute.
        dispatcherQueue.EnqueueAsync(() => GuestsCanUnmute = args.Status.GuestsCanUnmute);
    }

    private Task OnParticipantRefreshedAsync(ParticipantRefreshedEventArgs args)
    {
        // The dispatcher task is returned so the event subscriber can await the UI update.
        return dispatcherQueue.EnqueueAsync(() => IsHost = args.Participant.IsHost);
    }

    private void OnAudioMuteStateChanged(AudioMuteStateChangedEventArgs args)
    {
        // Both flags are set inside one dispatcher callback, so the view never sees the server
        // flag updated while the client flag is still stale.
        dispatcherQueue.EnqueueAsync(() =>
        {
            IsServerAudioMuted = args.ServerMuted;
            // Setting MicrophoneMuted here also runs OnMicrophoneMutedChanged, which toggles the
            // selected device's State.
            MicrophoneMuted = args.ClientMuted;
        });
    }

    [RelayCommand]
    private void ResizeMainVideo(SizeInt32 size)
    {
        meetingOrchestrator.ResizeVideoHandle(VideoType.Main, size.Width, size.Height);
    }

    [RelayCommand, InterceptCommand]
    private void Minimize()
    {
        window.Minimize();
    }

    [RelayCommand, InterceptCommand]
    private void Expand()
    {
        Messenger.Send(new ConferencePreviewSwappedMessage(false));
    }

    [RelayCommand, InterceptCommand]
    private void MuteUnmuteAudio()
    {
        // Muting is always allowed. When the microphone is muted, unmuting needs CanUnmute. For
        // example, a guest who is server-muted while GuestsCanUnmute is false gets no change.
        if (SelectedMicrophoneDevice!.IsMuted() is false || CanUnmute is true)
        {
            // The flag is flipped before the orchestrator call, so OnMicrophoneMutedChanged has
            // already toggled the device State when the new value is passed on.
            MicrophoneMuted = !MicrophoneMuted;
            // SelectedMicrophoneDevice must be set by OnViewLoadedAsync before this command runs.
            deviceOrchestrator.ToggleDeviceMutedAsync(SelectedMicrophoneDevice!.Uid, MicrophoneMuted);
        }
    }

    [RelayCommand, InterceptCommand]
    private void MuteUnmuteVideo()
    {
        // As with audio, flipping the flag first runs OnCameraMutedChanged before the orchestrator
        // is told the new value.
        CameraMuted = !CameraMuted;
        // SelectedCameraDevice must be set by OnViewLoadedAsync before this command runs.
        deviceOrchestrator.ToggleDeviceMutedAsync(SelectedCameraDevice!.Uid, CameraMuted);
    }

    [RelayCommand, InterceptCommand]
    private async Task LeaveAsync()
    {
        // The first await yields another awaitable from the message, and the second await waits
        // for the leave itself to finish.
        await await Messenger.Send(new ConferenceLeavedMessage(true));
    }

    [RelayCommand, InterceptCommand]
    private Task OpenDevicePrivacySettingsAsync(object param)
    {
        // Only camera and microphone have a settings page. Any other device type throws
        // DeviceTypeNotSupportedException.
        var deviceType = param.ParseEnum<DeviceType>();
        var uri = deviceType switch
        {
            DeviceType.Camera => new Uri("ms-settings:privacy-webcam"),
            DeviceType.Microphone => new Uri("ms-settings:privacy-microphone"),
            _ => throw new DeviceTypeNotSupportedException(deviceType),
        };
        return Launcher.LaunchUriAsync(uri).AsTask();
    }

    [InterceptProperty]
    partial void OnTargetMonitorChanged(MonitorDto? value)
    {
        // TargetMonitor is assumed never to be set back to null.
        SetWindowLocation(value!);
    }

    [InterceptProperty]
    partial void OnSelectedCameraDeviceChanged(DeviceModel? value)
    {
        // This subscribes so that State changes raised by the device itself refresh
        // CameraDeviceState.
        if (SelectedCameraDevice is not null)
        {
            SelectedCameraDevice.PropertyChanged += SelectedCameraDevice_PropertyChanged;
        }
    }

    [InterceptProperty]
    partial void OnSelectedMicrophoneDeviceChanged(DeviceModel? value)
    {
        if (SelectedMicrophoneDevice is not null)
        {
            SelectedMicrophoneDevice.PropertyChanged += SelectedMicrophoneDevice_PropertyChanged;
        }
    }

    [InterceptProperty]
    partial void OnCameraMutedChanged(bool value)
    {
        if (SelectedCameraDevice is not null)
        {
            // The device State is toggled rather than derived from the flag, so it stays in step
            // only if each flag change matches one real toggle.
            SelectedCameraDevice.State = SelectedCameraDevice.GetToggledState();
            // This is raised explicitly because changing State on the same device instance does
            // not change SelectedCameraDevice itself.
            OnPropertyChanged(nameof(CameraDeviceState));
        }
    }

    [InterceptProperty]
    partial void OnMicrophoneMutedChanged(bool value)
    {
        if (SelectedMicrophoneDevice is not null)
        {
            SelectedMicrophoneDevice.State = SelectedMicrophoneDevice.GetToggledState();
            OnPropertyChanged(nameof(MicrophoneDeviceState));
        }
    }

    private void SetWindowLocation(MonitorDto monitor)
    {
        // This places the window 50 px inside the monitor's work area. A work area at (1920, 0)
        // puts it at (1970, 50).
        var margin = 50;
        window.Move(monitor.WorkArea.X + margin, monitor.WorkArea.Y + margin);
    }

    private void RegisterEvents()
    {
        eventSubscriber.ConferenceUpdated += OnConferenceUpdated;
        eventSubscriber.ParticipantRefreshed += OnParticipantRefreshedAsync;
        eventSubscriber.AudioMuteStateChanged += OnAudioMuteStateChanged;
    }

    private void UnRegisterEvents()
    {
        eventSubscriber.ConferenceUpdated -= OnConferenceUpdated;
        eventSubscriber.ParticipantRefreshed -= OnParticipantRefreshedAsync;
        eventSubscriber.AudioMuteStateChanged -= OnAudioMuteStateChanged;
    }
}
