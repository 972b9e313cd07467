/*
 * Runs the page shown before joining a conference: it loads camera, microphone and speaker lists
 * from a scoped device repository, picks the available devices, acquires video handles and
 * connects devices through the device orchestrator, then enables Join. The ConferenceDto passed in
 * OnNavigatedTo is the shared state: the load step, the settings message handler and JoinAsync all
 * read or write it, so navigation must happen before the view loads. Device orchestrator events
 * and connection events from the event subscriber update device state and connection state through
 * DispatchAsync. Mute toggles and media option changes go to the orchestrator, and the media
 * option is saved to settings. A successful join fills the same ConferenceDto and navigates on to
 * the conference page with it.
 */
using System.Collections.ObjectModel;
using AutoMapper;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal;
using Windows.Graphics;
using Windows.System;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Views.Pages.Main;
using WinClient.Presentation.Views.Pages.Settings;
using WinClient.Presentation.Windows;

namespace WinClient.Presentation.ViewModels.Pages.Main;

using Settings = global::WinClient.Core.Configuration.Settings;

public partial class JoinMainViewModel : PulseDataPageViewModel, IRecipient<ReloadSettingsMessage>, IRecipient<ReloadDevicesMessage>
{
private readonly ISettingsNavigationService settingsNavigationService;
private readonly IActivationService activationService;
private readonly IServiceProvider serviceProvider;
private readonly IMainLoadingService loadingService;
private readonly IMainToastService toastService;
private readonly ISettingsRepository settingsRepo;
private readonly IMeetingOrchestrator meetingOrchestrator;
private readonly IDeviceOrchestrator deviceOrchestrator;
private readonly IPrivacyService privacyService;
private readonly IMapper mapper;
/// <summary>
/// Injected settings, read for the initial media option and for AllowInsecureConnections. The
/// settings message handler resolves a separate Settings instance from the service provider into a
/// local of the same name.
/// </summary>
private readonly Settings settings;
/// <summary>
/// Set only in OnNavigatedTo and dereferenced without null checks by the load step, the message and
/// event handlers and JoinAsync.
/// </summary>
private ConferenceDto conference;

public JoinMainViewModel(
    IMainNavigationService navigationService,
    ISettingsNavigationService settingsNavigationService,
    IMainInteractionService interactionService,
    IActivationService activationService,
    IServiceProvider serviceProvider,
    PulseEventSubscriber eventSubscriber,
    ILoggerFactory loggerFactory,
    ISettingsRepository settingsRepo,
    IMainLoadingService loadingService,
    IMainToastService toastService,
    IMeetingOrchestrator meetingOrchestrator,
    IDeviceOrchestrator deviceOrchestrator,
    IPrivacyService privacyService,
    IMapper mapper,
    Settings settings)
    : base(settingsRepo, navigationService, interactionService, eventSubscriber, loggerFactory)
{
    this.settingsNavigationService = settingsNavigationService;
    this.activationService = activationService;
    this.serviceProvider = serviceProvider;
    this.settingsRepo = settingsRepo;
    this.loadingService = loadingService;
    this.toastService = toastService;
    this.meetingOrchestrator = meetingOrchestrator;
    this.deviceOrchestrator = deviceOrchestrator;
    this.privacyService = privacyService;
    this.mapper = mapper;
    this.settings = settings;

    // Assigned to the backing field rather than the property, so the generated setter and
    // OnSelectedMediaOptionChanged do not run during construction.
    selectedMediaOption = settings.MediaOption;
    selfPrimaryHandle = this.meetingOrchestrator.GetVideoHandle(VideoType.SelfPrimary);
}

/// <summary>
/// These instances stay bound for the page's lifetime: the load step fills them with AddRange and
/// later refreshes reconcile them with UpdateCollection.
/// </summary>
public ObservableCollection<DeviceModel> CameraDevices { get; set; } = [];
public ObservableCollection<DeviceModel> MicrophoneDevices { get; set; } = [];
public ObservableCollection<DeviceModel> SpeakerDevices { get; set; } = [];

/// <summary>
/// Muted takes priority over the device's own state. A missing camera is shown as Error.
/// </summary>
public DeviceState CameraDeviceState => CameraMuted
    ? DeviceState.Muted
    : SelectedCameraDevice?.State ?? DeviceState.Error;

/// <summary>
/// Muted takes priority over the device's own state. A missing microphone is shown as Error.
/// </summary>
public DeviceState MicrophoneDeviceState => MicrophoneMuted
    ? DeviceState.Muted
    : SelectedMicrophoneDevice?.State ?? DeviceState.Error;

/// <summary>
/// True only when the camera resolves to Active and the option is Video. For example, an Active
/// camera with the Audio option gives false, and so does a muted camera with Video. Raised by the
/// camera, mute and option properties and by hand in the device event handlers.
/// </summary>
public bool SelfPrimaryActive => CameraDeviceState.Is(DeviceState.Active) && SelectedMediaOption.Is(MediaOption.Video);

/// <summary>
/// Read by CanAbort, so each change re-evaluates whether AbortCommand can run.
/// </summary>
[ObservableProperty]
[NotifyCanExecuteChangedFor(nameof(AbortCommand))]
private ConnectionState connectionState;

[ObservableProperty]
[NotifyPropertyChangedFor(nameof(CameraDeviceState))]
[NotifyPropertyChangedFor(nameof(SelfPrimaryActive))]
private DeviceModel selectedCameraDevice;

[ObservableProperty]
[NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))]
private DeviceModel selectedMicrophoneDevice;

[ObservableProperty]
private DeviceModel selectedSpeakerDevice;

[ObservableProperty]
[NotifyPropertyChangedFor(nameof(SelfPrimaryActive))]
private MediaOption selectedMediaOption;

[ObservableProperty]
private float microphoneLevel;

[ObservableProperty]
[NotifyPropertyChangedFor(nameof(CameraDeviceState))]
[NotifyPropertyChangedFor(nameof(SelfPrimaryActive))]
private bool cameraMuted;

[ObservableProperty]
[NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))]
private bool microphoneMuted;

/// <summary>
/// Mirrors the orchestrator's Orchestrating event; while it is true CanJoin returns false.
/// </summary>
[ObservableProperty]
[NotifyCanExecuteChangedFor(nameof(JoinCommand))]
private bool deviceOrchestrating;

/// <summary>
/// Set to true only as the last step of OnViewLoadedAsync, so Join stays disabled until devices,
/// videos and the level listener are all set up.
/// </summary>
[ObservableProperty]
[NotifyCanExecuteChangedFor(nameof(JoinCommand))]
private bool devicesLoaded;

[ObservableProperty]
private nint selfPrimaryHandle;

/// <summary>
/// The cast throws InvalidCastException for any parameter that is not a ConferenceDto; a null
/// parameter leaves conference null.
/// </summary>
public override void OnNavigatedTo(object parameter)
{
    base.OnNavigatedTo(parameter);
    conference = (ConferenceDto)parameter;
}

[InterceptMessage]
public void Receive(ReloadSettingsMessage message)
{
    // Resolves Settings from the container at the time the message arrives, rather than using the
    // instance injected at construction.
    var settings = serviceProvider.GetRequiredService<Settings>();

    conference.CameraMuted = settings.CameraMuted;
    conference.MicrophoneMuted = settings.MicrophoneMuted;
    conference.MediaOption = settings.MediaOption;
    // The bandwidth is derived from the configured video quality, converted through the mapper.
    conference.Bandwidth = settings.VideoQuality.ToMaxTransmissionBitRate(mapper);

    // Each assignment runs its change handler only when the value differs: the mute handlers
    // toggle the selected device's mute, and a new media option runs ChangeMediaOptionCommand.
    MicrophoneMuted = conference.MicrophoneMuted;
    CameraMuted = conference.CameraMuted;
    SelectedMediaOption = conference.MediaOption;
}

[InterceptMessage]
public async void Receive(ReloadDevicesMessage message)
    => await serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo =>
    {
        // Each list's contents are reconciled with fresh repository results. Selection then comes
        // only from the Selected flag, so a type with no flagged device gets a null selection;
        // SingleOrDefault throws if two are flagged.
        CameraDevices.UpdateCollection(await deviceRepo.GetCamerasAsync());
        MicrophoneDevices.UpdateCollection(await deviceRepo.GetMicrophonesAsync());
        SpeakerDevices.UpdateCollection(await deviceRepo.GetSpeakersAsync());

        // refresh selected devices
        SelectedCameraDevice = CameraDevices.SingleOrDefault(c => c.Selected);
        SelectedMicrophoneDevice = MicrophoneDevices.SingleOrDefault(c => c.Selected);
        SelectedSpeakerDevice = SpeakerDevices.SingleOrDefault(c => c.Selected);
    });

/// <summary>
/// Every handler added here is removed in UnregisterEvents, and the two lists must be kept in step.
/// </summary>
protected override void RegisterEvents()
{
    // device orchestrator events 
    deviceOrchestrator.Orchestrating += DeviceOrchestrator_OrchestratingAsync;
    deviceOrchestrator.DevicesChanged += DeviceOrchestrator_DevicesChangedAsync;
    deviceOrchestrator.DeviceConnected += DeviceOrchestrator_DeviceConnectedAsync;
    deviceOrchestrator.DeviceMuted += DeviceOrchestrator_DeviceMutedAsync;
    deviceOrchestrator.DeviceRevoked += DeviceOrchestrator_DeviceRevokedAsync;
    deviceOrchestrator.DeviceBusy += DeviceOrchestrator_DeviceBusyAsync;
    deviceOrchestrator.DeviceFaulted += DeviceOrchestrator_DeviceFaultedAsync;

    // event subscriber events 
    EventSubscriber.SsoConferenceProviderSelected += OnSsoConferenceProviderSelectedAsync;
    EventSubscriber.SsoConferenceProvidersSelected += OnSsoConferenceProvidersSelectedAsync;
    EventSubscriber.ConnectionChanged += OnConnectionChanged;
    EventSubscriber.ConnectionProgressed += OnConnectionProgressed;
    EventSubscriber.ConnectionAborted += OnConnectionAborted;
    EventSubscriber.ConnectionFailed += OnConnectionFailed;
    EventSubscriber.ConnectionUnacknowledged += OnConnectionUnacknowledged;
    EventSubscriber.ConnectionRejected += OnConnectionRejected;
    EventSubscriber.PinCodeRequested += OnPinCodeRequestedAsync;
    EventSubscriber.TlsApprovalRequested += OnTlsApprovalRequestedAsync;
    EventSubscriber.PresentationStarted += OnPresentationStarted;
    EventSubscriber.AudioMuteStateChanged += OnAudioMuteStateChanged;
    EventSubscriber.DeviceAudioLevelChanged += OnDeviceAudioLevelChanged;
}

protected override void UnregisterEvents()
{
    // device orchestrator events 
    deviceOrchestrator.Orchestrating -= DeviceOrchestrator_OrchestratingAsync;
    deviceOrchestrator.DevicesChanged -= DeviceOrchestrator_DevicesChangedAsync;
    deviceOrchestrator.DeviceConnected -= DeviceOrchestrator_DeviceConnectedAsync;
    deviceOrchestrator.DeviceMuted -= DeviceOrchestrator_DeviceMutedAsync;
    deviceOrchestrator.DeviceRevoked -= DeviceOrchestrator_DeviceRevokedAsync;
    deviceOrchestrator.DeviceBusy -= DeviceOrchestrator_DeviceBusyAsync;
    deviceOrchestrator.DeviceFaulted -= DeviceOrchestrator_DeviceFaultedAsync;

    // event subscriber events 
    EventSubscriber.SsoConferenceProviderSelected -= OnSsoConferenceProviderSelectedAsync;
    EventSubscriber.SsoConferenceProvidersSelected -= OnSsoConferenceProvidersSelectedAsync;
    EventSubscriber.ConnectionChanged -= OnConnectionChanged;
    EventSubscriber.ConnectionProgressed -= OnConnectionProgressed;
    EventSubscriber.ConnectionAborted -= OnConnectionAborted;
    EventSubscriber.ConnectionFailed -= OnConnectionFailed;
    EventSubscriber.ConnectionUnacknowledged -= OnConnectionUnacknowledged;
    EventSubscriber.ConnectionRejected -= OnConnectionRejected;
    EventSubscriber.PinCodeRequested -= OnPinCodeRequestedAsync;
    EventSubscriber.TlsApprovalRequested -= OnTlsApprovalRequestedAsync;
    EventSubscriber.PresentationStarted -= OnPresentationStarted;
    EventSubscriber.AudioMuteStateChanged -= OnAudioMuteStateChanged;
    EventSubscriber.DeviceAudioLevelChanged -= OnDeviceAudioLevelChanged;
}

/// <summary>
/// The microphone level listener is stopped only after the base allows the close, and only when
/// microphone access is granted; the base result is returned either way.
/// </summary>
public override async Task<bool> RequestCloseViewAsync(bool exit)
{
    if (await base.RequestCloseViewAsync(exit).ConfigureAwait(false))
    {
        if (privacyService.IsDeviceAccessGranted(DeviceType.Microphone))
        {
            await deviceOrchestrator.ToggleAudioLevelListenerAsync(DeviceType.Microphone, listen: false);
        }

        return true;
    }

    return false;
}

/// <summary>
/// Order matters. Consent comes first, then devices are refreshed and selected. If the multimedia
/// settings page is not open, the method waits for the orchestrator. Video handles are acquired
/// before devices connect, and the microphone level listener starts before Join is enabled.
/// </summary>
public override async Task OnViewLoadedAsync()
{
    // check device access consent
    if (!await ConsentDeviceAccessAsync())
    {
        await HandleConsentDeniedAsync().ConfigureAwait(false);
        return;
    }

    await serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo =>
    {
        // refresh device repository before querying
        deviceRepo.RefreshDevices();
        await deviceRepo.SaveChangesAsync();

        // reload device settings
        MicrophoneMuted = conference.MicrophoneMuted;
        CameraMuted = conference.CameraMuted;

        // reload devices
        CameraDevices.AddRange(await deviceRepo.GetCamerasAsync());
        MicrophoneDevices.AddRange(await deviceRepo.GetMicrophonesAsync());
        SpeakerDevices.AddRange(await deviceRepo.GetSpeakersAsync());

        // refresh selected devices
        SelectedCameraDevice = await deviceRepo.GetAvailableCameraAsync();
        SelectedMicrophoneDevice = await deviceRepo.GetAvailableMicrophoneAsync();
        SelectedSpeakerDevice = await deviceRepo.GetAvailableSpeakerAsync();
    });

    // While the multimedia settings page is open, the load step continues without waiting for
    // orchestration to finish.
    if (!IsMultimediaSettingsOpen())
    {
        // wait for device orchestrator to complete changes
        await deviceOrchestrator.WaitWhileOrchestratingAsync();
    }

    await AcquireVideosCommand.ExecuteAsync(null);
    await ConnectDevicesCommand.ExecuteAsync(null);

    await deviceOrchestrator.ToggleAudioLevelListenerAsync(DeviceType.Microphone, listen: true);

    DevicesLoaded = true;
}

public override async Task OnViewUnloadedAsync()
{
    // Video handles and devices are kept when the conference page or the multimedia settings page
    // is open, or when the navigation stack is empty; otherwise both are released.
    if (!IsConferenceOpen() && !IsMultimediaSettingsOpen() && !NavigationService.IsEmpty())
    {
        await ReleaseVideosCommand.ExecuteAsync(null).ConfigureAwait(false);
        await DisconnectDevicesCommand.ExecuteAsync(null).ConfigureAwait(false);
    }
}

/// <summary>
/// Every device orchestrator handler below runs its work through DispatchAsync and returns the
/// resulting task.
/// </summary>
private Task DeviceOrchestrator_OrchestratingAsync(OrchestratingEventArgs args)
    => DispatchAsync(() => DeviceOrchestrating = args.Orchestrating);

private Task DeviceOrchestrator_DevicesChangedAsync(DevicesChangedEventArgs args)
    => DispatchAsync(() => serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo =>
    {
        CameraDevices.UpdateCollection(await deviceRepo.GetCamerasAsync());
        MicrophoneDevices.UpdateCollection(await deviceRepo.GetMicrophonesAsync());
        SpeakerDevices.UpdateCollection(await deviceRepo.GetSpeakersAsync());

        // refresh selected devices
        SelectedCameraDevice = CameraDevices.SingleOrDefault(c => c.Selected) ?? SelectedCameraDevice;
        SelectedMicrophoneDevice = MicrophoneDevices.SingleOrDefault(c => c.Selected) ?? SelectedMicrophoneDevice;
        SelectedSpeakerDevice = SpeakerDevices.SingleOrDefault(c => c.Selected) ?? SelectedSpeakerDevice;
    }));

private Task DeviceOrchestrator_DeviceConnectedAsync(DeviceConnectedEventArgs args)
    => DispatchAsync(() =>
    {
        // Each case applies only when the event's Uid matches the device currently selected for
        // that type; events for other devices are ignored.
        switch (args.Type)
        {
            case DeviceType.Camera when SelectedCameraDevice?.Uid == args.Uid:
                // The state is changed in place on the model, so CameraDeviceState and
                // SelfPrimaryActive are raised by hand. The speaker has no derived property to
                // notify.
                SelectedCameraDevice.State = DeviceState.Active;
                OnPropertyChanged(nameof(CameraDeviceState));
                OnPropertyChanged(nameof(SelfPrimaryActive));
                break;
            case DeviceType.Microphone when SelectedMicrophoneDevice?.Uid == args.Uid:
                SelectedMicrophoneDevice.State = DeviceState.Active;
                OnPropertyChanged(nameof(MicrophoneDeviceState));
                break;
            case DeviceType.Speaker when SelectedSpeakerDevice?.Uid == args.Uid:
                SelectedSpeakerDevice.State = DeviceState.Active;
                break;
        }
    });

private Task DeviceOrchestrator_DeviceMutedAsync(DeviceMutedEventArgs args)
    => DispatchAsync(() =>
    {
        // There is no speaker case, so speaker mute events change nothing. The device's own Muted
        // state shows in CameraDeviceState or MicrophoneDeviceState only while the page's mute
        // flag is false, since the flag takes priority.
        switch (args.Type)
        {
            case DeviceType.Camera when SelectedCameraDevice?.Uid == args.Uid:
                SelectedCameraDevice.State = args.Muted ? DeviceState.Muted : DeviceState.Active;
                OnPropertyChanged(nameof(CameraDeviceState));
                OnPropertyChanged(nameof(SelfPrimaryActive));
                break;
            case DeviceType.Microphone when SelectedMicrophoneDevice?.Uid == args.Uid:
                SelectedMicrophoneDevice.State = args.Muted ? DeviceState.Muted : DeviceState.Active;
                OnPropertyChanged(nameof(MicrophoneDeviceState));
                break;
        }
    });

private Task DeviceOrchestrator_DeviceRevokedAsync(DeviceRevokedEventArgs args)
    => DispatchAsync(() =>
    {
        // Revoked, busy and faulted events follow the same pattern as the connected event: match
        // on the selected Uid, set the state in place, and raise the derived properties by hand.
        switch (args.Type)
        {
            case DeviceType.Camera when SelectedCameraDevice?.Uid == args.Uid:
                SelectedCameraDevice.State = DeviceState.Revoked;
                OnPropertyChanged(nameof(CameraDeviceState));
                OnPropertyChanged(nameof(SelfPrimaryActive));
                break;
            case DeviceType.Microphone when SelectedMicrophoneDevice?.Uid == args.Uid:
                SelectedMicrophoneDevice.State = DeviceState.Revoked;
                OnPropertyChanged(nameof(MicrophoneDeviceState));
                break;
            case DeviceType.Speaker when SelectedSpeakerDevice?.Uid == args.Uid:
                SelectedSpeakerDevice.State = DeviceState.Revoked;
                break;
        }
    });

private Task DeviceOrchestrator_DeviceBusyAsync(DeviceBusyEventArgs args)
    => DispatchAsync(() =>
    {
        switch (args.Type)
        {
            case DeviceType.Camera when SelectedCameraDevice?.Uid == args.Uid:
                SelectedCameraDevice.State = DeviceState.Busy;
                OnPropertyChanged(nameof(CameraDeviceState));
                OnPropertyChanged(nameof(SelfPrimaryActive));
                break;
            case DeviceType.Microphone when SelectedMicrophoneDevice?.Uid == args.Uid:
                SelectedMicrophoneDevice.State = DeviceState.Busy;
                OnPropertyChanged(nameof(MicrophoneDeviceState));
                break;
            case DeviceType.Speaker when SelectedSpeakerDevice?.Uid == args.Uid:
                SelectedSpeakerDevice.State = DeviceState.Busy;
                break;
        }
    });

private Task DeviceOrchestrator_DeviceFaultedAsync(DeviceFaultedEventArgs args)
    => DispatchAsync(() =>
    {
        switch (args.Type)
        {
            case DeviceType.Camera when SelectedCameraDevice?.Uid == args.Uid:
                // Error is also what CameraDeviceState reports when no camera is selected at all.
                SelectedCameraDevice.State = DeviceState.Error;
                OnPropertyChanged(nameof(CameraDeviceState));
                OnPropertyChanged(nameof(SelfPrimaryActive));
                break;
            case DeviceType.Microphone when SelectedMicrophoneDevice?.Uid == args.Uid:
                SelectedMicrophoneDevice.State = DeviceState.Error;
                OnPropertyChanged(nameof(MicrophoneDeviceState));
                break;
            case DeviceType.Speaker when SelectedSpeakerDevice?.Uid == args.Uid:
                SelectedSpeakerDevice.State = DeviceState.Error;
                break;
        }
    });

/// <summary>
/// A single SSO provider is always accepted without asking the user.
/// </summary>
private Task<bool> OnSsoConferenceProviderSelectedAsync(SsoProviderSelectedEventArgs args)
    => Task.FromResult(true);

/// <summary>
/// The name picked in the prompt is returned to the event subscriber as the chosen identity
/// provider.
/// </summary>
private async Task<string?> OnSsoConferenceProvidersSelectedAsync(SsoProvidersSelectedEventArgs args)
    => await InteractionService.DisplayIdpProviderPromptDialogAsync(args.Names).ConfigureAwait(false);

/// <summary>
/// The dispatch task is discarded; the ConnectionState change re-evaluates AbortCommand.
/// </summary>
private void OnConnectionChanged(ConnectionChangedEventArgs args)
    => DispatchAsync(() => ConnectionState = args.State);

private void OnConnectionProgressed(ConnectionProgressedEventArgs args)
{
}

private void OnConnectionAborted(ConnectionAbortedEventArgs args)
{
}

private void OnConnectionFailed(ConnectionFailedEventArgs args)
    => InteractionService.DisplayErrorDialogAsync(
        "Join_ConnectErrorModalTitle".GetLocalized(),
        args.ErrorType.ToString().GetLocalizedOr(args.ErrorMessage));

private void OnConnectionRejected(ConnectionRejectedEventArgs args)
    => toastService.DisplayInfoMessageAsync(args.Reason);

private void OnConnectionUnacknowledged(ConnectionUnacknowledgedEventArgs args)
{
    // Neither task is awaited. The alias is reported through NoSearchResults, and the page
    // navigates back.
    SendMessageAsync(new NoSearchResults(conference.Alias));
    DispatchAsync(NavigationService.GoBackAsync);
}

private async Task<PinCodeResponse> OnPinCodeRequestedAsync(PinCodeRequestedEventArgs args)
{
    // The busy indicator covers the PIN dialogs. The connection indicator with AbortCommand
    // returns only when the response is not an abort, and the response goes back to the event
    // subscriber.
    await loadingService.StartBusyIndicatorAsync();

    var response = await RequestPinCodeAsync(args.PinRequired);

    if (!response.Abort)
    {
        await loadingService.StartConnectionIndicatorAsync("Join_DialInIndicator".GetLocalized(), AbortCommand);
    }

    return response;
}

private async Task<bool> OnTlsApprovalRequestedAsync(TlsApprovalRequestedEventArgs args)
{
    // When insecure connections are allowed, the user's OK or Cancel decides the result. Otherwise
    // an error dialog is shown and false is returned in every case.
    if (settings.AllowInsecureConnections)
    {
        var title = "Join_TlsDegradeWarnModalTitle".GetLocalized();
        var description = "Join_TlsDegradeWarnModalDescription".GetLocalized().FormatWith(args.Host, args.Reason);
        return await InteractionService.DisplayConfirmDialogAsync(title, description, DialogButton.OKCancel).ConfigureAwait(false);
    }
    else
    {
        var title = "Join_TlsDegradeErrModalTitle".GetLocalized();
        var description = "Join_TlsDegradeErrModalDescription".GetLocalized().FormatWith(args.Host, args.Reason);
        await InteractionService.DisplayErrorDialogAsync(title, description).ConfigureAwait(false);
        return false;
    }
}

private void OnPresentationStarted(PresentationStartedEventArgs args)
    => conference.PresentationStarted = true;

private void OnAudioMuteStateChanged(AudioMuteStateChangedEventArgs e)
{
}

private void OnDeviceAudioLevelChanged(DeviceAudioLevelChangedEventArgs args)
    => DispatchAsync(() => MicrophoneLevel = args.Level.Level);

[RelayCommand]
private void ResizeSelfPrimary(SizeInt32 size)
    => meetingOrchestrator.ResizeVideoHandle(VideoType.SelfPrimary, size.Width, size.Height);

/// <summary>
/// Enabled only when CanJoin holds. If the orchestrator's JoinAsync returns false, the method skips
/// straight to stopping the indicator. The mute flags sent with the conference come from the
/// derived states, so a device whose own state is Muted counts as muted even when the page flag is
/// false.
/// </summary>
[RelayCommand(CanExecute = nameof(CanJoin))]
[InterceptCommand]
private async Task JoinAsync()
{
    // stage 1: start busy indicator
    await loadingService.StartConnectionIndicatorAsync(
        "Join_DialInIndicator".GetLocalized(),
        AbortCommand);

    // stage 2: disable active window
    activationService.Deactivate<SettingsWindow>();

    // stage 3: join the conference
    if (await meetingOrchestrator.JoinAsync(conference).ConfigureAwait(false))
    {
        // stage 4: get conference information
        var conferenceInfo = await meetingOrchestrator.GetConferenceInfoAsync();

        // stage 5: initiate conference dto; the same instance is passed on to the conference page
        conference.Initiate(
            conferenceInfo,
            cameraMuted: CameraDeviceState is DeviceState.Muted,
            microphoneMuted: MicrophoneDeviceState is DeviceState.Muted,
            mediaOption: SelectedMediaOption);

        // notify supervisor listeners connection was established successfully
        await SendMessageAsync(new ConnectionEstablishedMessage());

        // navigate to conference page
        await NavigateToAsync<ConferenceViewModel>(conference);
    }

    // stage 6: stop busy indicator
    await loadingService.StopBusyIndicatorAsync();
}

[RelayCommand(CanExecute = nameof(CanAbort))]
[InterceptCommand]
private Task AbortAsync()
{
    // The indicator task is not awaited, so the forced leave starts immediately. The command is
    // available only while the connection is not Disconnected.
    _ = loadingService.StartConnectionIndicatorAsync(
        "Join_DialOutIndicator".GetLocalized());

    return meetingOrchestrator.LeaveAsync(force: true);
}

[RelayCommand]
[InterceptCommand]
private void MuteUnmuteAudio()
    => MicrophoneMuted = !MicrophoneMuted;

[RelayCommand]
[InterceptCommand]
private void MuteUnmuteVideo()
    => CameraMuted = !CameraMuted;

[RelayCommand]
[InterceptCommand]
private async Task ChangeMediaOptionAsync()
{
    // Video acquires the Main and Preso handles and connects all three devices. Audio releases
    // Main, keeps Preso and connects only the speaker and microphone. Preso releases Main and
    // disconnects all three. The option is then saved, and IsRunning blocks Join meanwhile.
    switch (SelectedMediaOption)
    {
        case MediaOption.Video:
            await AcquireVideoAsync(VideoType.Main).ConfigureAwait(false);
            await AcquireVideoAsync(VideoType.Preso);
            await ConnectDeviceAsync(SelectedCameraDevice, CameraMuted);
            await ConnectDeviceAsync(SelectedSpeakerDevice);
            await ConnectDeviceAsync(SelectedMicrophoneDevice, MicrophoneMuted);
            break;
        case MediaOption.Audio:
            await ReleaseVideoAsync(VideoType.Main).ConfigureAwait(false);
            await AcquireVideoAsync(VideoType.Preso);
            await DisconnectDeviceAsync(SelectedCameraDevice);
            await ConnectDeviceAsync(SelectedSpeakerDevice);
            await ConnectDeviceAsync(SelectedMicrophoneDevice, MicrophoneMuted);
            break;
        case MediaOption.Preso:
            await ReleaseVideoAsync(VideoType.Main).ConfigureAwait(false);
            await AcquireVideoAsync(VideoType.Preso);
            await DisconnectDeviceAsync(SelectedCameraDevice);
            await DisconnectDeviceAsync(SelectedSpeakerDevice);
            await DisconnectDeviceAsync(SelectedMicrophoneDevice);
            break;
    }

    await SaveMediaOptionAsync();
}

[RelayCommand]
[InterceptCommand]
private Task ConnectDevicesAsync()
    => Task.WhenAll(
        PickCameraDeviceCommand.ExecuteAsync(null),
        PickMicrophoneDeviceCommand.ExecuteAsync(null),
        PickSpeakerDeviceCommand.ExecuteAsync(null));

[RelayCommand]
[InterceptCommand]
private Task DisconnectDevicesAsync()
    => Task.WhenAll(
        DisconnectDeviceAsync(SelectedCameraDevice),
        DisconnectDeviceAsync(SelectedMicrophoneDevice),
        DisconnectDeviceAsync(SelectedSpeakerDevice));

[RelayCommand]
[InterceptCommand]
private async Task AcquireVideosAsync()
{
    // Preso is acquired for every listed option, and Main only for Video.
    if (SelectedMediaOption.Is(MediaOption.Video))
    {
        await AcquireVideoAsync(VideoType.Main);
        await AcquireVideoAsync(VideoType.Preso);
    }
    else if (SelectedMediaOption.IsOneOf(MediaOption.Audio, MediaOption.Preso))
    {
        await AcquireVideoAsync(VideoType.Preso);
    }
}

[RelayCommand]
[InterceptCommand]
private async Task ReleaseVideosAsync()
{
    // Both handles are released regardless of the media option.
    await ReleaseVideoAsync(VideoType.Main);
    await ReleaseVideoAsync(VideoType.Preso);
}

private Task AcquireVideoAsync(VideoType videoType)
    => meetingOrchestrator.AcquireVideoHandleAsync(videoType);

private Task ReleaseVideoAsync(VideoType videoType)
    => meetingOrchestrator.ReleaseVideoHandleAsync(videoType);

[RelayCommand]
[InterceptCommand]
private async Task PickCameraDeviceAsync()
{
    // The camera connects only for the Video option, with the current camera mute flag.
    if (SelectedMediaOption.Is(MediaOption.Video))
    {
        await ConnectDeviceAsync(SelectedCameraDevice, CameraMuted);
    }
}

[RelayCommand]
[InterceptCommand]
private async Task PickMicrophoneDeviceAsync()
{
    // The microphone connects for Audio and Video but not Preso, with the current microphone mute
    // flag.
    if (SelectedMediaOption.IsOneOf(MediaOption.Audio, MediaOption.Video))
    {
        await ConnectDeviceAsync(SelectedMicrophoneDevice, MicrophoneMuted);
    }
}

[RelayCommand]
[InterceptCommand]
private async Task PickSpeakerDeviceAsync()
{
    // The speaker connects for Audio and Video but not Preso; no mute value is passed.
    if (SelectedMediaOption.IsOneOf(MediaOption.Audio, MediaOption.Video))
    {
        await ConnectDeviceAsync(SelectedSpeakerDevice);
    }
}

[RelayCommand]
[InterceptCommand]
private Task OpenDevicePrivacySettingsAsync(object param)
{
    // Only Camera and Microphone map to a Windows privacy settings page; any other device type
    // throws DeviceTypeNotSupportedException.
    var type = param.ParseEnum<DeviceType>();

    var uri = type switch
    {
        DeviceType.Camera => new Uri("ms-settings:privacy-webcam"),
        DeviceType.Microphone => new Uri("ms-settings:privacy-microphone"),
        _ => throw new DeviceTypeNotSupportedException(type)
    };

    return Launcher.LaunchUriAsync(uri).AsTask();
}

[InterceptProperty]
async partial void OnSelectedMediaOptionChanged(MediaOption value)
{
    // After the media option is applied, Join is re-evaluated by hand, because CanJoin reads
    // ChangeMediaOptionCommand.IsRunning, which no attribute tracks.
    await ChangeMediaOptionCommand.ExecuteAsync(null);

    JoinCommand.NotifyCanExecuteChanged();
}

[InterceptProperty]
partial void OnCameraMutedChanged(bool value)
{
    // With no selected camera, only the flag changes. Otherwise the device state is toggled rather
    // than set from value, and the orchestrator's mute toggle is not awaited.
    if (SelectedCameraDevice is not null)
    {
        SelectedCameraDevice.State = SelectedCameraDevice.GetToggledState();

        _ = deviceOrchestrator.ToggleDeviceMutedAsync(SelectedCameraDevice.Uid);
    }
}

[InterceptProperty]
partial void OnMicrophoneMutedChanged(bool value)
{
    // Mirrors the camera handler: with no microphone selected only the flag changes; otherwise the
    // state is toggled in place and the orchestrator call is not awaited.
    if (SelectedMicrophoneDevice is not null)
    {
        SelectedMicrophoneDevice.State = SelectedMicrophoneDevice.GetToggledState();

        _ = deviceOrchestrator.ToggleDeviceMutedAsync(SelectedMicrophoneDevice.Uid);
    }
}

private bool CanJoin()
    => DevicesLoaded && !ChangeMediaOptionCommand.IsRunning && !DeviceOrchestrating;

private bool CanAbort()
    => ConnectionState is not ConnectionState.Disconnected;

private async Task<bool> ConsentDeviceAccessAsync()
{
    // When access is already granted, the method returns true without a dialog. After the user
    // accepts the dialog, the meeting orchestrator is initialised with media before returning.
    if (!privacyService.IsDeviceAccessGranted())
    {
        if (!await InteractionService.DisplayDeviceConsentDialogAsync().ConfigureAwait(false))
        {
            return false;
        }

        await meetingOrchestrator.InitAsync(infinity: false, media: true);
    }

    return true;
}

private async Task HandleConsentDeniedAsync()
{
    // If there is nothing to go back to, the page navigates to the recent page instead.
    if (!await NavigationService.GoBackAsync())
    {
        await NavigateToAsync<RecentViewModel>();
    }
}

/// <summary>
/// The option is stored as its enum name.
/// </summary>
private Task SaveMediaOptionAsync()
    => UpdateSettingsAsync(new UpdateSettingsDto
    {
        MediaOption = SelectedMediaOption.ToString()
    });

/// <summary>
/// Null devices are skipped. The default null muted value means no mute state is passed, which is
/// how the speaker is connected.
/// </summary>
private async Task ConnectDeviceAsync(DeviceModel selectedDevice, bool? muted = default)
{
    if (selectedDevice is not null)
    {
        await deviceOrchestrator.SelectDeviceAsync(selectedDevice.Uid, muted);
    }
}

private async Task DisconnectDeviceAsync(DeviceModel selectedDevice)
{
    if (selectedDevice is not null)
    {
        await deviceOrchestrator.DeselectDeviceAsync(selectedDevice.Uid);
    }
}

/// <summary>
/// When a PIN is required, a null or blank entry aborts. Otherwise Yes opens the PIN prompt: a
/// zero-length entry or a non-blank PIN confirms, while a null or whitespace-only entry aborts. No
/// confirms without a PIN, and any other dialog result aborts.
/// </summary>
private async Task<PinCodeResponse> RequestPinCodeAsync(bool pinRequired)
{
    var confirmed = false;
    var aborted = false;
    string? pinCode = null;

    if (pinRequired)
    {
        pinCode = await InteractionService.DisplayPinCodePromptDialogAsync(pinRequired: true).ConfigureAwait(false);
        confirmed = !pinCode.IsNullOrEmptyOrWhiteSpace();
        aborted = !confirmed;
    }
    else
    {
        var response = await InteractionService.DisplayDismissibleConfirmDialogAsync(
            "Join_HostModalTitle".GetLocalized(),
            string.Empty,
            DialogButton.YesNoCancel).ConfigureAwait(false);

        if (response is true)
        {
            pinCode = await InteractionService.DisplayPinCodePromptDialogAsync(pinRequired: false);
            confirmed = pinCode?.Length == 0 || !pinCode.IsNullOrEmptyOrWhiteSpace();
            aborted = !confirmed;
        }
        else if (response is false)
        {
            confirmed = true;
        }
        else
        {
            aborted = true;
        }
    }

    return new PinCodeResponse(confirmed, aborted, pinCode);
}

/// <summary>
/// True while the settings navigation holds the multimedia settings page; this changes both the
/// load wait and the unload release.
/// </summary>
private bool IsMultimediaSettingsOpen()
    => settingsNavigationService.HasPage<MultimediaSettingsPage>();

/// <summary>
/// True while the main navigation holds the conference page, so unloading keeps devices connected
/// for it.
/// </summary>
private bool IsConferenceOpen()
    => NavigationService.HasPage<ConferencePage>();

private async Task UpdateSettingsAsync(UpdateSettingsDto settingsDto)
{
    // The update is saved before RefreshSettings, so the refresh runs after the change is
    // persisted.
    await settingsRepo.UpdateSettingsAsync(settingsDto).ConfigureAwait(false);

    await SaveChangesAsync().ConfigureAwait(false);

    settingsRepo.RefreshSettings();
}
}
