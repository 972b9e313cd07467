/*
 * Backs the multimedia settings page, where the user picks a camera, microphone, speaker and video
 * quality and sees a live self-preview. On load it checks device-access consent, acquires a
 * self-preview video handle, fills the device lists from a scoped device repository and connects
 * the chosen devices through the device orchestrator. On unload it deselects those devices unless
 * the join page is on the main navigation stack, then releases the handle. Device orchestrator
 * events run through DispatchAsync and change the State of the matching selected DeviceModel in
 * place. A video quality change is written to settings before the meeting orchestrator is told to
 * apply it.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Quabelix.PulseSharp.Api;
using Windows.Graphics;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Exceptions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Middleware;
using WinRT;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Views.Pages.Main;
// ReSharper disable AccessToModifiedClosure
// ReSharper disable MemberCanBePrivate.Global

namespace WinClient.Presentation.ViewModels.Pages.Settings;

[GeneratedBindableCustomProperty]
public partial class MultimediaSettingsViewModel : PulseDataPageViewModel { 
    private readonly IMainNavigationService mainNavigationService;
    private readonly IMeetingOrchestrator   meetingOrchestrator;
    private readonly IDeviceOrchestrator    deviceOrchestrator;
    private readonly IServiceProvider       serviceProvider;
    /// <summary>
    /// Also handed to the base class, but kept here for UpdateSettingsAsync, which writes, saves
    /// and refreshes settings in that order.
    /// </summary>
    private readonly ISettingsRepository    settingsRepo;
    private readonly IPrivacyService        privacyService;

    public MultimediaSettingsViewModel(
        IMainNavigationService mainNavigationService,
        ISettingsNavigationService navigationService,
        ISettingsInteractionService interactionService,
        PulseEventSubscriber eventSubscriber,
        Quabelix.Logging.ILoggerFactory loggerFactory,
        IMeetingOrchestrator meetingOrchestrator,
        IDeviceOrchestrator deviceOrchestrator,
        IServiceProvider serviceProvider,
        ISettingsRepository settingsRepo,
        IPrivacyService privacyService,
        WinClient.Core.Configuration.Settings settings
    ) : base(settingsRepo, navigationService, interactionService, eventSubscriber, loggerFactory) {
        this.mainNavigationService = mainNavigationService;
        this.meetingOrchestrator = meetingOrchestrator;
        this.deviceOrchestrator = deviceOrchestrator;
        this.serviceProvider = serviceProvider;
        this.settingsRepo = settingsRepo;
        this.privacyService = privacyService;

        // Assigned to the backing field rather than the generated property, so
        // OnSelectedVideoQualityChanged does not run and nothing is written to settings during
        // construction.
        selectedVideoQuality = settings.VideoQuality;
    }

    /// <summary>
    /// Filled with AddRange in OnViewLoadedAsync and later reconciled with UpdateCollection when
    /// the orchestrator reports DevicesChanged.
    /// </summary>
    public ObservableCollection<DeviceModel> CameraDevices { get; set; } = [];

    public ObservableCollection<DeviceModel> MicrophoneDevices { get; set; } = [];

    public ObservableCollection<DeviceModel> SpeakerDevices { get; set; } = [];

    /// <summary>
    /// Replacing the selected instance raises both dependent properties here; a State change on the
    /// same instance does not, which is why the event handlers raise them by hand.
    /// </summary>
    [NotifyPropertyChangedFor(nameof(CameraDeviceState))]
    [NotifyPropertyChangedFor(nameof(SelfPreviewActive))]
    [ObservableProperty]
    private DeviceModel? selectedCameraDevice;

    /// <summary>
    /// A missing camera selection reads as Error, so the preview stays off and the UI shows an
    /// error state rather than a null.
    /// </summary>
    public DeviceState CameraDeviceState => SelectedCameraDevice?.State ?? DeviceState.Error;

    [NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))]
    [ObservableProperty]
    private DeviceModel? selectedMicrophoneDevice;

    public DeviceState MicrophoneDeviceState => SelectedMicrophoneDevice?.State ?? DeviceState.Error;

    /// <summary>
    /// The speaker has no dependent state property, so the event handlers only set its State and
    /// raise nothing.
    /// </summary>
    [ObservableProperty]
    private DeviceModel? selectedSpeakerDevice;

    [ObservableProperty]
    private VideoQuality selectedVideoQuality;

    /// <summary>
    /// Native handle for the SelfPreview video, read from the meeting orchestrator once acquisition
    /// has completed.
    /// </summary>
    [ObservableProperty]
    private nint selfPreviewHandle;

    /// <summary>
    /// True only for Active; Busy, Revoked, Error or no camera all hide the self-preview.
    /// </summary>
    public bool SelfPreviewActive => CameraDeviceState.Is(DeviceState.Active);

    #region EVENT REGISTRATION

    /// <summary>
    /// Each subscription here has a matching removal in UnregisterEvents; a handler added in one
    /// place must be added in the other, or the orchestrator keeps a reference to this view model.
    /// </summary>
    protected override void RegisterEvents() {
        deviceOrchestrator.DevicesChanged += DeviceOrchestrator_DevicesChangedAsync;
        deviceOrchestrator.DeviceConnected += DeviceOrchestrator_DeviceConnectedAsync;
        deviceOrchestrator.DeviceRevoked += DeviceOrchestrator_DeviceRevokedAsync;
        deviceOrchestrator.DeviceBusy += DeviceOrchestrator_DeviceBusyAsync;
        deviceOrchestrator.DeviceFaulted += DeviceOrchestrator_DeviceFaultedAsync;
    }

    protected override void UnregisterEvents() {
        deviceOrchestrator.DevicesChanged -= DeviceOrchestrator_DevicesChangedAsync;
        deviceOrchestrator.DeviceConnected -= DeviceOrchestrator_DeviceConnectedAsync;
        deviceOrchestrator.DeviceRevoked -= DeviceOrchestrator_DeviceRevokedAsync;
        deviceOrchestrator.DeviceBusy -= DeviceOrchestrator_DeviceBusyAsync;
        deviceOrchestrator.DeviceFaulted -= DeviceOrchestrator_DeviceFaultedAsync;
    }

    #endregion

    /// <summary>
    /// Passes the base result through unchanged, true or false, and adds no behaviour of its own.
    /// </summary>
    public override async Task<bool> RequestCloseViewAsync(bool exit) {
        if (await base.RequestCloseViewAsync(exit)) return true; // Prevent intended navigation (e.g go back)
        return false;
    }

    public override async Task OnViewLoadedAsync() {
        // When consent is refused, the page goes back before any video handle is acquired or any
        // device is selected.
        if (!await ConsentDeviceAccessAsync()) { // First use
            await NavigationService.GoBackAsync();
            return;
        }

        // The preview's video handle lives as long as the page (released on unload); later size
        // changes go through ResizeSelfPreview.
        await meetingOrchestrator.AcquireVideoHandleAsync(VideoType.SelfPreview);
        // Read only after the acquisition has been awaited, so the bound preview gets the acquired
        // handle.
        SelfPreviewHandle = meetingOrchestrator.GetVideoHandle(VideoType.SelfPreview);

        // The device repository is resolved inside a scope for this one call; both the refresh and
        // the reads use that same instance.
        await serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo => {
            // Always refresh because user can change IDE devices from Control panel.
            // PULSE will not fire the Revoke and Restore
            deviceRepo.RefreshDevices();
            await deviceRepo.SaveChangesAsync();

            CameraDevices.AddRange(await deviceRepo.GetCamerasAsync());
            MicrophoneDevices.AddRange(await deviceRepo.GetMicrophonesAsync());
            SpeakerDevices.AddRange(await deviceRepo.GetSpeakersAsync());

            // Any of these may come back null; a null camera or microphone makes its state
            // property report Error, and the preview stays hidden.
            SelectedCameraDevice = await deviceRepo.GetAvailableCameraAsync();
            SelectedMicrophoneDevice = await deviceRepo.GetAvailableMicrophoneAsync();
            SelectedSpeakerDevice = await deviceRepo.GetAvailableSpeakerAsync();
        });

        // Runs the three pick commands concurrently, so each non-null selection is connected and
        // three ReloadDevicesMessage messages are sent. The generated command properties are used
        // with the null-forgiving operator.
        await Task.WhenAll(
            PickCameraDeviceCommand!.ExecuteAsync(null),
            PickMicrophoneDeviceCommand!.ExecuteAsync(null),
            PickSpeakerDeviceCommand!.ExecuteAsync(null));
    }

    public override async Task OnViewUnloadedAsync() {
        // Do not disconnect devices if this page is opened as a dialog because the preview need ongoing devices
        if (!IsPreFlightOpen()) {
            await DisconnectDeviceAsync(SelectedCameraDevice).ConfigureAwait(false);
            await DisconnectDeviceAsync(SelectedMicrophoneDevice);
            await DisconnectDeviceAsync(SelectedSpeakerDevice);
        }
        // Runs in both branches, so the preview handle is released even when the devices stay
        // connected for the join page.
        await meetingOrchestrator.ReleaseVideoHandleAsync(VideoType.SelfPreview);
    }

    /// <summary>
    /// The event arguments are ignored; all three lists are read again from a new repository scope
    /// and merged into the existing collections.
    /// </summary>
    private Task DeviceOrchestrator_DevicesChangedAsync(DevicesChangedEventArgs args) {
        return DispatchAsync(()
            => serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo => {
                CameraDevices.UpdateCollection(await deviceRepo.GetCamerasAsync());
                MicrophoneDevices.UpdateCollection(await deviceRepo.GetMicrophonesAsync());
                SpeakerDevices.UpdateCollection(await deviceRepo.GetSpeakersAsync());

                // SingleOrDefault throws if more than one device is flagged Selected. If none is
                // flagged, the previous selection is kept; for example, an unplugged camera that
                // is no longer flagged stays selected with its old instance.
                SelectedCameraDevice = CameraDevices.SingleOrDefault(c => c.Selected) ?? SelectedCameraDevice;
                SelectedMicrophoneDevice =
                    MicrophoneDevices.SingleOrDefault(c => c.Selected) ?? SelectedMicrophoneDevice;
                SelectedSpeakerDevice = SpeakerDevices.SingleOrDefault(c => c.Selected) ?? SelectedSpeakerDevice;
            }));
    }

    /// <summary>
    /// Maps a connect event to Active. It only acts when the event's Uid matches the current
    /// selection of that type; events for other devices, or for a type with nothing selected, are
    /// ignored.
    /// </summary>
    private Task DeviceOrchestrator_DeviceConnectedAsync(DeviceConnectedEventArgs args) {
        return DispatchAsync(()
            => { switch (args.Type) {
                case DeviceType.Camera: {
                    if (SelectedCameraDevice?.Uid == args.Uid) {
                        // State is changed on the same DeviceModel instance, so the generated
                        // SelectedCameraDevice notification does not fire; CameraDeviceState and
                        // the preview's SelfPreviewActive must be raised by hand.
                        SelectedCameraDevice.State = DeviceState.Active;
                        OnPropertyChanged(nameof(CameraDeviceState));
                        OnPropertyChanged(nameof(SelfPreviewActive));
                    }

                    break;
                }
                case DeviceType.Microphone: {
                    if (SelectedMicrophoneDevice?.Uid == args.Uid) {
                        SelectedMicrophoneDevice.State = DeviceState.Active;
                        OnPropertyChanged(nameof(MicrophoneDeviceState));
                    }

                    break;
                }
                case DeviceType.Speaker: {
                    if (SelectedSpeakerDevice?.Uid == args.Uid) {
                        SelectedSpeakerDevice.State = DeviceState.Active;
                    }

                    break;
                }
            } });
    }

    /// <summary>
    /// Same pattern as the connect handler, setting Revoked. A revoked camera makes
    /// SelfPreviewActive false, which hides the preview.
    /// </summary>
    private Task DeviceOrchestrator_DeviceRevokedAsync(DeviceRevokedEventArgs args) {
        return DispatchAsync(()
            => { switch (args.Type) {
                case DeviceType.Camera: {
                    if (SelectedCameraDevice?.Uid == args.Uid) {
                        SelectedCameraDevice.State = DeviceState.Revoked;
                        OnPropertyChanged(nameof(CameraDeviceState));
                        OnPropertyChanged(nameof(SelfPreviewActive));
                    }

                    break;
                }
                case DeviceType.Microphone: {
                    if (SelectedMicrophoneDevice?.Uid == args.Uid) {
                        SelectedMicrophoneDevice.State = DeviceState.Revoked;
                        OnPropertyChanged(nameof(MicrophoneDeviceState));
                    }

                    break;
                }
                case DeviceType.Speaker: {
                    if (SelectedSpeakerDevice?.Uid == args.Uid) {
                        SelectedSpeakerDevice.State = DeviceState.Revoked;
                    }

                    break;
                }
            } });
    }

    /// <summary>
    /// Same pattern, setting Busy on the matching selected device; the preview is hidden for a busy
    /// camera.
    /// </summary>
    private Task DeviceOrchestrator_DeviceBusyAsync(DeviceBusyEventArgs args) {
        return DispatchAsync(()
            => { switch (args.Type) {
                case DeviceType.Camera: {
                    if (SelectedCameraDevice?.Uid == args.Uid) {
                        SelectedCameraDevice.State = DeviceState.Busy;
                        OnPropertyChanged(nameof(CameraDeviceState));
                        OnPropertyChanged(nameof(SelfPreviewActive));
                    }

                    break;
                }
                case DeviceType.Microphone: {
                    if (SelectedMicrophoneDevice?.Uid == args.Uid) {
                        SelectedMicrophoneDevice.State = DeviceState.Busy;
                        OnPropertyChanged(nameof(MicrophoneDeviceState));
                    }

                    break;
                }
                case DeviceType.Speaker: {
                    if (SelectedSpeakerDevice?.Uid == args.Uid) {
                        SelectedSpeakerDevice.State = DeviceState.Busy;
                    }

                    break;
                }
            } });
    }

    /// <summary>
    /// Same pattern, mapping a fault to DeviceState.Error, which is also the value a missing
    /// selection reports.
    /// </summary>
    private Task DeviceOrchestrator_DeviceFaultedAsync(DeviceFaultedEventArgs args) {
        return DispatchAsync(()
            => { switch (args.Type) {
                case DeviceType.Camera: {
                    if (SelectedCameraDevice?.Uid == args.Uid) {
                        SelectedCameraDevice.State = DeviceState.Error;
                        OnPropertyChanged(nameof(CameraDeviceState));
                        OnPropertyChanged(nameof(SelfPreviewActive));
                    }

                    break;
                }
                case DeviceType.Microphone: {
                    if (SelectedMicrophoneDevice?.Uid == args.Uid) {
                        SelectedMicrophoneDevice.State = DeviceState.Error;
                        OnPropertyChanged(nameof(MicrophoneDeviceState));
                    }

                    break;
                }
                case DeviceType.Speaker: {
                    if (SelectedSpeakerDevice?.Uid == args.Uid) {
                        SelectedSpeakerDevice.State = DeviceState.Error;
                    }

                    break;
                }
            } });
    }

    #region Resize Preview Video Place Holder

    /// <summary>
    /// Forwards the placeholder's current width and height to the orchestrator for the SelfPreview
    /// handle acquired on load.
    /// </summary>
    [RelayCommand]
    private void ResizeSelfPreview(SizeInt32 size) => meetingOrchestrator.ResizeVideoHandle(VideoType.SelfPreview, size.Width, size.Height);

    #endregion

    #region Pick Video Quality

    /// <summary>
    /// The generated property setter only raises a change when the parsed value differs, so picking
    /// the quality that is already selected writes nothing.
    /// </summary>
    [RelayCommand, InterceptCommand]
    private void SwitchVideoQuality(object? param) => SelectedVideoQuality = param.ParseEnum<VideoQuality>();

    /// <summary>
    /// Runs as async void, so the caller cannot await it or observe its exceptions. The settings
    /// write, save and refresh all finish first, because SetVideoQualityAsync receives no value of
    /// its own.
    /// </summary>
    [InterceptProperty]
    async partial void OnSelectedVideoQualityChanged(VideoQuality value) {
        await UpdateSettingsAsync(new UpdateSettingsDto { VideoQuality = value.ToString() }).ConfigureAwait(false);
        await this.meetingOrchestrator.SetVideoQualityAsync();
    }

    #endregion

    #region Pick Device

    /// <summary>
    /// With no camera selected the connect step is skipped, but ReloadDevicesMessage is still sent.
    /// The microphone and speaker commands below follow the same pattern.
    /// </summary>
    [RelayCommand, InterceptCommand]
    private async Task PickCameraDeviceAsync() {
        await ConnectDeviceAsync(SelectedCameraDevice);
        await SendMessageAsync(new ReloadDevicesMessage());
    }

    [RelayCommand, InterceptCommand]
    private async Task PickMicrophoneDeviceAsync() {
        await ConnectDeviceAsync(SelectedMicrophoneDevice);
        await SendMessageAsync(new ReloadDevicesMessage());
    }

    [RelayCommand, InterceptCommand]
    private async Task PickSpeakerDeviceAsync() {
        await ConnectDeviceAsync(SelectedSpeakerDevice);
        await SendMessageAsync(new ReloadDevicesMessage());
    }

    /// <summary>
    /// Only Camera and Microphone have a privacy settings page here; any other parsed type throws
    /// DeviceTypeNotSupportedException before anything is launched.
    /// </summary>
    [RelayCommand, InterceptCommand]
    private async Task OpenDevicePrivacySettingsAsync(object? param) {
        var deviceType = param.ParseEnum<DeviceType>();
        var settingsUri = deviceType switch {
            DeviceType.Camera     => new Uri(@"ms-settings:privacy-webcam"),
            DeviceType.Microphone => new Uri(@"ms-settings:privacy-microphone"),
            _                     => throw new DeviceTypeNotSupportedException(deviceType)
        };

        // The launch result is discarded, so a failed launch has no effect on this page.
        _ = await global::Windows.System.Launcher.LaunchUriAsync(settingsUri).AsTask();
    }

    #endregion

    #region Private or IL- Only

    /// <summary>
    /// Returns true straight away when access is already granted. Otherwise it shows the consent
    /// dialog and initializes the meeting orchestrator only after the user accepts; a refusal
    /// returns false without initializing anything.
    /// </summary>
    private async Task<bool> ConsentDeviceAccessAsync() {
        if (!privacyService.IsDeviceAccessGranted()) { // First use
            if (!await InteractionService.DisplayDeviceConsentDialogAsync().ConfigureAwait(false)) {
                return false;
            }

            await meetingOrchestrator.InitAsync(false, true);
        }

        return true;
    }

    /// <summary>
    /// A null selection is a no-op, so callers can pass a property that may be unset without
    /// checking it first.
    /// </summary>
    private async Task ConnectDeviceAsync(DeviceModel? selectedDevice) {
        if (selectedDevice is not null) await deviceOrchestrator.SelectDeviceAsync(selectedDevice.Uid);
    }

    private async Task DisconnectDeviceAsync(DeviceModel? selectedDevice) {
        if (selectedDevice is not null) await deviceOrchestrator.DeselectDeviceAsync(selectedDevice.Uid);
    }

    /// <summary>
    /// Treats the join page being present in the main navigation as the pre-flight preview still
    /// needing the devices.
    /// </summary>
    private bool IsPreFlightOpen() => mainNavigationService.HasPage<JoinMainPage>();

    /// <summary>
    /// Order matters: the update is staged in the repository, persisted by the base
    /// SaveChangesAsync, then the settings are refreshed so later reads see the new values.
    /// </summary>
    private async Task UpdateSettingsAsync(UpdateSettingsDto settingsDto) {
        await settingsRepo.UpdateSettingsAsync(settingsDto).ConfigureAwait(false);
        await SaveChangesAsync();
        settingsRepo.RefreshSettings();
    }

    #endregion
}
