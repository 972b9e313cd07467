/*
 * View model for a conference settings page where the user picks a camera, microphone and speaker,
 * sees a self-preview video and watches a live microphone level. Navigation hands in the mute
 * flags and media option. Page load acquires the preview video handle, fills the three device
 * lists, reads the stored selections and starts the microphone level listener. Unload reverses
 * this in order. While the page is open, device orchestrator events update the lists and the
 * selected devices' states through DispatchAsync. Save pushes the three selections to the
 * orchestrator, persists repository changes and then broadcasts a reload message.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Pages.ConferenceSettings;

public partial class ConferenceMultimediaSettingsViewModel : PulseDataPageViewModel
{
    /// <summary>
    /// Filled by appending once on view load, then updated in place with UpdateCollection whenever
    /// the orchestrator reports that the device set changed.
    /// </summary>
    public ObservableCollection<DeviceModel> CameraDevices { get; set; } = [];

    public ObservableCollection<DeviceModel> MicrophoneDevices { get; set; } = [];

    public ObservableCollection<DeviceModel> SpeakerDevices { get; set; } = [];

    /// <summary>
    /// A new camera re-raises both derived camera properties and re-evaluates whether Save can run;
    /// the partial hooks further down keep each device's Selected flag in step.
    /// </summary>
    [ObservableProperty][NotifyPropertyChangedFor(nameof(CameraDeviceState))][NotifyPropertyChangedFor(nameof(SelfPreviewActive))][NotifyCanExecuteChangedFor(nameof(SaveCommand))] private DeviceModel? selectedCameraDevice = null;

    [ObservableProperty][NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))][NotifyCanExecuteChangedFor(nameof(SaveCommand))] private DeviceModel? selectedMicrophoneDevice = null;

    [ObservableProperty][NotifyCanExecuteChangedFor(nameof(SaveCommand))] private DeviceModel? selectedSpeakerDevice = null;

    /// <summary>
    /// Only affects whether the self-preview counts as active; it is set from the navigation
    /// options.
    /// </summary>
    [ObservableProperty][NotifyPropertyChangedFor(nameof(SelfPreviewActive))] private MediaOption selectedMediaOption;

    /// <summary>
    /// Written from the audio level event with args.Level.Level and bound for display only.
    /// </summary>
    [ObservableProperty] private float microphoneLevel = 0;

    [ObservableProperty][NotifyPropertyChangedFor(nameof(CameraDeviceState))][NotifyPropertyChangedFor(nameof(SelfPreviewActive))] private bool cameraMuted = false;

    [ObservableProperty][NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))] private bool microphoneMuted = false;

    /// <summary>
    /// Mirrors the orchestrator's Orchestrating event; while true, CanSave returns false, and each
    /// change re-evaluates the Save command.
    /// </summary>
    [ObservableProperty][NotifyCanExecuteChangedFor(nameof(SaveCommand))] private bool deviceOrchestrating = false;

    /// <summary>
    /// Zero until OnViewLoadedAsync has acquired the self-preview handle and read it back from the
    /// meeting orchestrator.
    /// </summary>
    [ObservableProperty] private nint selfPreviewHandle = 0;

    private readonly IDeviceRepository deviceRepo;
    private readonly IMeetingOrchestrator meetingOrchestrator;
    private readonly IDeviceOrchestrator deviceOrchestrator;

    /// <summary>
    /// Mute takes precedence over the device's own state. With no camera selected, the state reads
    /// as Error.
    /// </summary>
    public DeviceState CameraDeviceState => CameraMuted ? DeviceState.Muted : SelectedCameraDevice?.State ?? DeviceState.Error;
    /// <summary>
    /// Same precedence as the camera: Muted wins, then the selected microphone's own state, then
    /// Error when none is selected.
    /// </summary>
    public DeviceState MicrophoneDeviceState => MicrophoneMuted ? DeviceState.Muted : SelectedMicrophoneDevice?.State ?? DeviceState.Error;
    /// <summary>
    /// True only for an unmuted camera whose state is Active while the media option is Video; for
    /// example, an Active camera that is muted reads as Muted, so the preview is off.
    /// </summary>
    public bool SelfPreviewActive => CameraDeviceState.Is(DeviceState.Active) && SelectedMediaOption.Is(MediaOption.Video);

    public ConferenceMultimediaSettingsViewModel(IDeviceRepository deviceRepo, IConferenceSettingsNavigationService navigationService, IMainInteractionService interactionService, PulseEventSubscriber eventSubscriber,
        ILoggerFactory loggerFactory, IMeetingOrchestrator meetingOrchestrator, IDeviceOrchestrator deviceOrchestrator) : base(deviceRepo, navigationService, interactionService, eventSubscriber, loggerFactory)
    {
        this.deviceRepo = deviceRepo;
        this.meetingOrchestrator = meetingOrchestrator;
        this.deviceOrchestrator = deviceOrchestrator;
    }

    public override void OnNavigatedTo(object parameter)
    {
        // The base handling runs first; the cast then requires the parameter to be a
        // ConferenceSettingsOptionsDto, and any other type throws InvalidCastException.
        base.OnNavigatedTo(parameter);
        ConferenceSettingsOptionsDto options = (ConferenceSettingsOptionsDto)parameter;
        this.CameraMuted = options.CameraMuted;
        this.MicrophoneMuted = options.MicrophoneMuted;
        this.SelectedMediaOption = options.MediaOption;
    }

    protected override void RegisterEvents()
    {
        this.deviceOrchestrator.Orchestrating += DeviceOrchestrator_OrchestratingAsync;
        this.deviceOrchestrator.DevicesChanged += DeviceOrchestrator_DevicesChangedAsync;
        this.deviceOrchestrator.DeviceConnected += DeviceOrchestrator_DeviceConnectedAsync;
        this.deviceOrchestrator.DeviceRevoked += DeviceOrchestrator_DeviceRevokedAsync;
        this.deviceOrchestrator.DeviceBusy += DeviceOrchestrator_DeviceBusyAsync;
        this.deviceOrchestrator.DeviceFaulted += DeviceOrchestrator_DeviceFaultedAsync;

        this.EventSubscriber.DeviceAudioLevelChanged += OnDeviceAudioLevelChanged;
    }

    protected override void UnregisterEvents()
    {
        this.deviceOrchestrator.Orchestrating -= DeviceOrchestrator_OrchestratingAsync;
        this.deviceOrchestrator.DevicesChanged -= DeviceOrchestrator_DevicesChangedAsync;
        this.deviceOrchestrator.DeviceConnected -= DeviceOrchestrator_DeviceConnectedAsync;
        this.deviceOrchestrator.DeviceRevoked -= DeviceOrchestrator_DeviceRevokedAsync;
        this.deviceOrchestrator.DeviceBusy -= DeviceOrchestrator_DeviceBusyAsync;
        this.deviceOrchestrator.DeviceFaulted -= DeviceOrchestrator_DeviceFaultedAsync;

        this.EventSubscriber.DeviceAudioLevelChanged -= OnDeviceAudioLevelChanged;
    }

    /// <summary>
    /// Closing is never refused, whether or not exit is requested and whatever unsaved changes the
    /// repository holds.
    /// </summary>
    public override Task<bool> RequestCloseViewAsync(bool exit)
    {
        return Task.FromResult(true);
    }

    public async override Task OnViewLoadedAsync()
    {
        // The preview's video handle lives as long as the page: acquired here, released on unload.
        await this.meetingOrchestrator.AcquireVideoHandleAsync(VideoType.SelfPreview);
        // The handle can only be read after the acquire call has completed, which is why the await
        // comes first.
        this.SelfPreviewHandle = this.meetingOrchestrator.GetVideoHandle(VideoType.SelfPreview);

        // The lists are filled before the selections are set, so the device lists are populated by
        // the time the selected devices are applied.
        this.CameraDevices.AddRange(await this.deviceRepo.GetCamerasAsync());
        this.MicrophoneDevices.AddRange(await this.deviceRepo.GetMicrophonesAsync());
        this.SpeakerDevices.AddRange(await this.deviceRepo.GetSpeakersAsync());

        // Each assignment runs the Changing/Changed hooks below, which move the Selected flag, and
        // re-evaluates SaveCommand.
        this.SelectedCameraDevice = await this.deviceRepo.GetSelectedCameraAsync();
        this.SelectedMicrophoneDevice = await this.deviceRepo.GetSelectedMicrophoneAsync();
        this.SelectedSpeakerDevice = await this.deviceRepo.GetSelectedSpeakerAsync();

        // The listener is started last, after the preview handle and device lists are in place;
        // the orchestrator's level events then reach OnDeviceAudioLevelChanged.
        await this.deviceOrchestrator.ToggleAudioLevelListenerAsync(DeviceType.Microphone, true, 1).ConfigureAwait(false);
    }

    public override async Task OnViewUnloadedAsync()
    {
        // Handlers are detached before the listener is stopped and the handle released, so
        // orchestrator and level events no longer update the page during teardown; the handle
        // acquired on load is released last.
        this.UnregisterEvents();
        await this.deviceOrchestrator.ToggleAudioLevelListenerAsync(DeviceType.Microphone, false, 1);
        await this.meetingOrchestrator.ReleaseVideoHandleAsync(VideoType.SelfPreview);
    }

    private Task DeviceOrchestrator_OrchestratingAsync(OrchestratingEventArgs args) => this.DispatchAsync(() =>
    {
        // Only forwards the flag; the Save command's CanExecute follows it through the property's
        // attributes.
        this.DeviceOrchestrating = args.Orchestrating;
    });

    private Task DeviceOrchestrator_DevicesChangedAsync(DevicesChangedEventArgs args) => this.DispatchAsync(async () =>
    {
        // Pending repository changes are cleared before the lists are re-read.
        this.deviceRepo.ClearChanges();

        this.CameraDevices.UpdateCollection(await this.deviceRepo.GetCamerasAsync());
        this.MicrophoneDevices.UpdateCollection(await this.deviceRepo.GetMicrophonesAsync());
        this.SpeakerDevices.UpdateCollection(await this.deviceRepo.GetSpeakersAsync());

        // A device flagged Selected in the refreshed list becomes the selection; with none flagged
        // the current selection is kept. SingleOrDefault throws if more than one entry is flagged.
        // Reassigning the same instance leaves the generated setter and its hooks idle.
        this.SelectedCameraDevice = this.CameraDevices.SingleOrDefault(c => c.Selected) ?? this.SelectedCameraDevice;
        this.SelectedMicrophoneDevice = this.MicrophoneDevices.SingleOrDefault(c => c.Selected) ?? this.SelectedMicrophoneDevice;
        this.SelectedSpeakerDevice = this.SpeakerDevices.SingleOrDefault(c => c.Selected) ?? this.SelectedSpeakerDevice;
    });

    private Task DeviceOrchestrator_DeviceConnectedAsync(DeviceConnectedEventArgs args) => this.DispatchAsync(() =>
    {
        // Only the currently selected device of the event's type is touched, matched by Uid;
        // events for any other device are ignored.
        switch (args.Type)
        {
            case DeviceType.Camera:
                if (this.SelectedCameraDevice?.Uid == args.Uid)
                {
                    this.SelectedCameraDevice.State = DeviceState.Active;

                    // State is changed on the device object itself, which raises no change
                    // notification on this view model. The derived properties have to be raised
                    // by hand. Speakers have no derived state property, so that branch raises
                    // nothing.
                    this.OnPropertyChanged(nameof(this.CameraDeviceState));
                    this.OnPropertyChanged(nameof(this.SelfPreviewActive));
                }
                break;
            case DeviceType.Microphone:
                if (this.SelectedMicrophoneDevice?.Uid == args.Uid)
                {
                    this.SelectedMicrophoneDevice.State = DeviceState.Active;

                    this.OnPropertyChanged(nameof(this.MicrophoneDeviceState));
                }
                break;
            case DeviceType.Speaker:
                if (this.SelectedSpeakerDevice?.Uid == args.Uid)
                {
                    this.SelectedSpeakerDevice.State = DeviceState.Active;
                }
                break;
        }
    });

    private Task DeviceOrchestrator_DeviceRevokedAsync(DeviceRevokedEventArgs args) => this.DispatchAsync(() =>
    {
        // Same matching as the connected handler; a revoked selected device reports Revoked unless
        // its type is muted.
        switch (args.Type)
        {
            case DeviceType.Camera:
                if (this.SelectedCameraDevice?.Uid == args.Uid)
                {
                    this.SelectedCameraDevice.State = DeviceState.Revoked;

                    this.OnPropertyChanged(nameof(this.CameraDeviceState));
                    this.OnPropertyChanged(nameof(this.SelfPreviewActive));
                }
                break;
            case DeviceType.Microphone:
                if (this.SelectedMicrophoneDevice?.Uid == args.Uid)
                {
                    this.SelectedMicrophoneDevice.State = DeviceState.Revoked;

                    this.OnPropertyChanged(nameof(this.MicrophoneDeviceState));
                }
                break;
            case DeviceType.Speaker:
                if (this.SelectedSpeakerDevice?.Uid == args.Uid)
                {
                    this.SelectedSpeakerDevice.State = DeviceState.Revoked;
                }
                break;
        }
    });

    private Task DeviceOrchestrator_DeviceBusyAsync(DeviceBusyEventArgs args) => this.DispatchAsync(() =>
    {
        // Same matching; Busy is what the state properties then show for an unmuted device.
        switch (args.Type)
        {
            case DeviceType.Camera:
                if (this.SelectedCameraDevice?.Uid == args.Uid)
                {
                    this.SelectedCameraDevice.State = DeviceState.Busy;

                    this.OnPropertyChanged(nameof(this.CameraDeviceState));
                    this.OnPropertyChanged(nameof(this.SelfPreviewActive));
                }
                break;
            case DeviceType.Microphone:
                if (this.SelectedMicrophoneDevice?.Uid == args.Uid)
                {
                    this.SelectedMicrophoneDevice.State = DeviceState.Busy;

                    this.OnPropertyChanged(nameof(this.MicrophoneDeviceState));
                }
                break;
            case DeviceType.Speaker:
                if (this.SelectedSpeakerDevice?.Uid == args.Uid)
                {
                    this.SelectedSpeakerDevice.State = DeviceState.Busy;
                }
                break;
        }
    });

    private Task DeviceOrchestrator_DeviceFaultedAsync(DeviceFaultedEventArgs args) => this.DispatchAsync(() =>
    {
        // Sets Error, the same value the state properties report when no device is selected at
        // all.
        switch (args.Type)
        {
            case DeviceType.Camera:
                if (this.SelectedCameraDevice?.Uid == args.Uid)
                {
                    this.SelectedCameraDevice.State = DeviceState.Error;

                    this.OnPropertyChanged(nameof(this.CameraDeviceState));
                    this.OnPropertyChanged(nameof(this.SelfPreviewActive));
                }
                break;
            case DeviceType.Microphone:
                if (this.SelectedMicrophoneDevice?.Uid == args.Uid)
                {
                    this.SelectedMicrophoneDevice.State = DeviceState.Error;

                    this.OnPropertyChanged(nameof(this.MicrophoneDeviceState));
                }
                break;
            case DeviceType.Speaker:
                if (this.SelectedSpeakerDevice?.Uid == args.Uid)
                {
                    this.SelectedSpeakerDevice.State = DeviceState.Error;
                }
                break;
        }
    });

    /// <summary>
    /// The handler returns void, so the task from DispatchAsync is not awaited.
    /// </summary>
    private void OnDeviceAudioLevelChanged(Quabelix.PulseSharp.Internal.DeviceAudioLevelChangedEventArgs args) => this.DispatchAsync(() =>
    {
        this.MicrophoneLevel = args.Level.Level;
    });

    /// <summary>
    /// Runs before the field changes, so SelectedCameraDevice is still the old device here;
    /// clearing its flag keeps the Selected lookup in the devices-changed handler from finding two
    /// flagged cameras.
    /// </summary>
    [InterceptProperty]
    partial void OnSelectedCameraDeviceChanging(DeviceModel? value)
    {
        if (this.SelectedCameraDevice is not null)
            this.SelectedCameraDevice.Selected = false;
    }

    [InterceptProperty]
    partial void OnSelectedCameraDeviceChanged(DeviceModel? value)
    {
        // Runs after the field changes, so the property already holds value; together with the
        // Changing hook the flag moves from the old camera to the new one.
        this.SelectedCameraDevice!.Selected = true;
    }

    /// <summary>
    /// Same flag hand-over as the camera pair: the outgoing microphone loses Selected before the
    /// field changes.
    /// </summary>
    [InterceptProperty]
    partial void OnSelectedMicrophoneDeviceChanging(DeviceModel? value)
    {
        if (this.SelectedMicrophoneDevice is not null)
            this.SelectedMicrophoneDevice.Selected = false;
    }

    [InterceptProperty]
    partial void OnSelectedMicrophoneDeviceChanged(DeviceModel? value)
    {
        this.SelectedMicrophoneDevice!.Selected = true;
    }
    /// <summary>
    /// Same flag hand-over for speakers, which feeds the speaker lookup in the devices-changed
    /// handler.
    /// </summary>
    [InterceptProperty]
    partial void OnSelectedSpeakerDeviceChanging(DeviceModel? value)
    {
        if (this.SelectedSpeakerDevice is not null)
            this.SelectedSpeakerDevice.Selected = false;
    }

    [InterceptProperty]
    partial void OnSelectedSpeakerDeviceChanged(DeviceModel? value)
    {
        this.SelectedSpeakerDevice!.Selected = true;
    }

    /// <summary>
    /// Receives the preview host's size and passes its width and height to the orchestrator for the
    /// self-preview handle.
    /// </summary>
    [RelayCommand]
    private void ResizeSelfPreview(global::Windows.Graphics.SizeInt32 size)
    {
        this.meetingOrchestrator.ResizeVideoHandle(VideoType.SelfPreview, size.Width, size.Height);
    }

    [RelayCommand]
    [InterceptCommand]
    private Task MenuBackAsync()
    {
        // Leaves the page without saving; selections made here are not pushed to the orchestrator.
        return this.NavigationService.GoBackAsync();
    }

    [RelayCommand(CanExecute = nameof(CanSave))]
    [InterceptCommand]
    private async Task SaveAsync()
    {
        // Camera and microphone are selected together with their mute flags, the speaker without
        // one; these calls finish before the repository changes are persisted and before the
        // reload message goes out.
        await this.deviceOrchestrator.SelectDeviceAsync(this.SelectedCameraDevice!.Uid, this.CameraMuted);
        await this.deviceOrchestrator.SelectDeviceAsync(this.SelectedMicrophoneDevice!.Uid, this.MicrophoneMuted);
        await this.deviceOrchestrator.SelectDeviceAsync(this.SelectedSpeakerDevice!.Uid);

        await this.SaveChangesAsync();

        // Sent only after saving, so receivers reload from the persisted selections.
        await this.SendMessageAsync(new ReloadDevicesMessage()).ConfigureAwait(false);
    }

    [RelayCommand]
    [InterceptCommand]
    private Task CancelAsync()
    {
        // Closes without saving; nothing is sent to the device orchestrator.
        return this.SendMessageAsync(new ConferenceSettingsClosedMessage());
    }

    /// <summary>
    /// Save is enabled only while no orchestration is running and the repository reports changes;
    /// it is re-checked when a selection or DeviceOrchestrating changes, not when a mute flag
    /// changes.
    /// </summary>
    private bool CanSave() => !this.DeviceOrchestrating && this.deviceRepo.HasChanges();
}
