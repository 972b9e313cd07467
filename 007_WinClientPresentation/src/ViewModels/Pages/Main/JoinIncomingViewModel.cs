/*
 * Drives the page shown before an incoming call is accepted. It takes a promise and a conference
 * from navigation, loads and connects the camera, microphone and speaker, and lets the user pick
 * devices or mute them. Join resolves the promise with true, and leaving the page resolves it with
 * false. Device orchestrator events update the state of the selected devices. Connection events
 * move the page on to the conference or back. OnNavigatedTo must run before OnViewLoadedAsync,
 * because loading reads the conference's mute flags.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal;
using System.Collections.ObjectModel;
using Windows.Graphics;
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

namespace WinClient.Presentation.ViewModels.Pages.Main
{
	using Settings = global::WinClient.Core.Configuration.Settings;

	public partial class JoinIncomingViewModel : PulseBasePageViewModel, IRecipient<ReloadSettingsMessage>, IRecipient<ReloadDevicesMessage>
	{
		private readonly ISettingsNavigationService settingsNavigationService;
		private readonly IActivationService activationService;
		private readonly IServiceProvider serviceProvider;
		private readonly IMainLoadingService loadingService;
		private readonly IMainToastService toastService;
		private readonly IMeetingOrchestrator meetingOrchestrator;
		private readonly IDeviceOrchestrator deviceOrchestrator;
		private readonly IPrivacyService privacyService;
		private readonly AutoMapper.IMapper mapper;
		/// <summary>
		/// Set in OnNavigatedTo and changed by settings reloads, call establishment and
		/// presentation start. It is then handed to ConferenceViewModel as the navigation
		/// parameter.
		/// </summary>
		private ConferenceDto conference;
		/// <summary>
		/// Completed with true by JoinAsync or false by OnNavigatedFrom. TrySetResult keeps
		/// whichever result comes first, so leaving after Join still reports true.
		/// </summary>
		private TaskCompletionSource<bool> joinIncomingCallPromise;

		/// <summary>
		/// Updated from ConnectionChanged events; CanAbort compares it with Connected.
		/// </summary>
		[ObservableProperty]
		private ConnectionState connectionState;

		/// <summary>
		/// Choosing a different camera re-raises the derived state properties, because they read
		/// the newly selected model's State.
		/// </summary>
		[ObservableProperty, NotifyPropertyChangedFor(nameof(CameraDeviceState), nameof(SelfPrimaryActive))]
		private DeviceModel selectedCameraDevice;

		[ObservableProperty, NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))]
		private DeviceModel selectedMicrophoneDevice;

		[ObservableProperty]
		private DeviceModel selectedSpeakerDevice;

		/// <summary>
		/// Fed by DeviceAudioLevelChanged once OnViewLoadedAsync turns the microphone level
		/// listener on.
		/// </summary>
		[ObservableProperty]
		private float microphoneLevel;

		/// <summary>
		/// The generated setter calls OnCameraMutedChanged when the value differs, which also
		/// toggles the selected camera through the orchestrator.
		/// </summary>
		[ObservableProperty, NotifyPropertyChangedFor(nameof(CameraDeviceState), nameof(SelfPrimaryActive))]
		private bool cameraMuted;

		[ObservableProperty, NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))]
		private bool microphoneMuted;

		/// <summary>
		/// Together with devicesLoaded, this gates JoinCommand through CanJoin; each change
		/// re-evaluates whether Join is enabled.
		/// </summary>
		[ObservableProperty, NotifyCanExecuteChangedFor(nameof(JoinCommand))]
		private bool deviceOrchestrating;

		[ObservableProperty, NotifyCanExecuteChangedFor(nameof(JoinCommand))]
		private bool devicesLoaded;

		/// <summary>
		/// Native handle of the self-view video. It is fetched once at construction and resized
		/// through ResizeSelfPrimaryCommand.
		/// </summary>
		[ObservableProperty]
		private nint selfPrimaryHandle;

		/// <summary>
		/// Filled with AddRange on first load, then refreshed in place with UpdateCollection when
		/// devices or settings reload.
		/// </summary>
		public ObservableCollection<DeviceModel> CameraDevices { get; set; } = [];
		public ObservableCollection<DeviceModel> MicrophoneDevices { get; set; } = [];
		public ObservableCollection<DeviceModel> SpeakerDevices { get; set; } = [];

		public JoinIncomingViewModel(
			IMainNavigationService navigationService,
			ISettingsNavigationService settingsNavigationService,
			IMainInteractionService interactionService,
			IActivationService activationService,
			PulseEventSubscriber eventSubscriber,
			ILoggerFactory loggerFactory,
			IServiceProvider serviceProvider,
			IMainLoadingService loadingService,
			IMainToastService toastService,
			IMeetingOrchestrator meetingOrchestrator,
			IDeviceOrchestrator deviceOrchestrator,
			AutoMapper.IMapper mapper,
			IPrivacyService privacyService)
			: base(navigationService, interactionService, eventSubscriber, loggerFactory)
		{
			this.settingsNavigationService = settingsNavigationService;
			this.activationService = activationService;
			this.serviceProvider = serviceProvider;
			this.loadingService = loadingService;
			this.toastService = toastService;
			this.meetingOrchestrator = meetingOrchestrator;
			this.deviceOrchestrator = deviceOrchestrator;
			this.privacyService = privacyService;
			this.mapper = mapper;
			// The handle is requested before any view is loaded, so the self-view can bind to it
			// from the start.
			this.selfPrimaryHandle = this.meetingOrchestrator.GetVideoHandle(VideoType.SelfPrimary);
		}

		/// <summary>
		/// Determines up to which point the picture of the camera is displayed
		/// </summary>
		public DeviceState CameraDeviceState => CameraMuted ? DeviceState.Muted : SelectedCameraDevice?.State ?? DeviceState.None;

		/// <summary>
		/// Determines up to which point the mute toggle is displayed
		/// </summary>
		public DeviceState MicrophoneDeviceState => MicrophoneMuted ? DeviceState.Muted : SelectedMicrophoneDevice?.State ?? DeviceState.None;

		/// <summary>
		/// Determines whether the camera picture content will be displayed
		/// </summary>
		public bool SelfPrimaryActive => CameraDeviceState.Is(DeviceState.Active);

		/// <summary>
		/// The parameter must be a boxed (TaskCompletionSource&lt;bool&gt;, ConferenceDto) tuple.
		/// Any other type, or null, makes the cast throw.
		/// </summary>
		public override void OnNavigatedTo(object parameter)
		{
			base.OnNavigatedTo(parameter);
			(TaskCompletionSource<bool> promise, ConferenceDto conference) = ((TaskCompletionSource<bool>, ConferenceDto))parameter;
			this.joinIncomingCallPromise = promise;
			this.conference = conference;
		}

		public override void OnNavigatedFrom()
		{
			base.OnNavigatedFrom();
			// If JoinAsync already set true, this has no effect; otherwise the waiting caller
			// learns the call was not joined.
			this.joinIncomingCallPromise.TrySetResult(false);
		}

		[InterceptMessage]
		public void Receive(ReloadSettingsMessage message)
		{
			// Settings are resolved on each message, so the latest saved values are used.
			var settings = serviceProvider.GetRequiredService<Settings>();
			conference.CameraMuted = settings.CameraMuted;
			conference.MicrophoneMuted = settings.MicrophoneMuted;
			// Bandwidth is derived from the configured video quality through the mapper.
			conference.Bandwidth = settings.VideoQuality.ToMaxTransmissionBitRate(this.mapper);
			// Assigned from the conference after it is updated. A value that differs from the
			// current one fires OnMicrophoneMutedChanged or OnCameraMutedChanged, which toggle the
			// selected device.
			MicrophoneMuted = conference.MicrophoneMuted;
			CameraMuted = conference.CameraMuted;
		}

		/// <summary>
		/// Reloads all three lists. SingleOrDefault leaves a selection null when no device is
		/// flagged Selected, and it throws when more than one is flagged. This differs from the
		/// DevicesChanged handler, which keeps the previous selection.
		/// </summary>
		[InterceptMessage]
		public async void Receive(ReloadDevicesMessage message)
		{
			await serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo =>
			{
				CameraDevices.UpdateCollection(await deviceRepo.GetCamerasAsync());
				MicrophoneDevices.UpdateCollection(await deviceRepo.GetMicrophonesAsync());
				SpeakerDevices.UpdateCollection(await deviceRepo.GetSpeakersAsync());
				SelectedCameraDevice = CameraDevices.SingleOrDefault(c => c.Selected);
				SelectedMicrophoneDevice = MicrophoneDevices.SingleOrDefault(c => c.Selected);
				SelectedSpeakerDevice = SpeakerDevices.SingleOrDefault(c => c.Selected);
			});
		}

		/// <summary>
		/// Each subscription here has a matching removal in UnregisterEvents; add or remove
		/// handlers in both lists together.
		/// </summary>
		protected override void RegisterEvents()
		{
			this.deviceOrchestrator.Orchestrating += DeviceOrchestrator_OrchestratingAsync;
			this.deviceOrchestrator.DevicesChanged += DeviceOrchestrator_DevicesChangedAsync;
			this.deviceOrchestrator.DeviceConnected += DeviceOrchestrator_DeviceConnectedAsync;
			this.deviceOrchestrator.DeviceMuted += DeviceOrchestrator_DeviceMutedAsync;
			this.deviceOrchestrator.DeviceRevoked += DeviceOrchestrator_DeviceRevokedAsync;
			this.deviceOrchestrator.DeviceBusy += DeviceOrchestrator_DeviceBusyAsync;
			this.deviceOrchestrator.DeviceFaulted += DeviceOrchestrator_DeviceFaultedAsync;

			this.EventSubscriber.ConnectionChanged += OnConnectionChanged;
			this.EventSubscriber.ConnectionProgressed += OnConnectionProgressed;
			this.EventSubscriber.ConnectionAborted += OnConnectionAborted;
			this.EventSubscriber.ConnectionFailed += OnConnectionFailed;
			this.EventSubscriber.CallEstablished += OnCallEstablishedAsync;
			this.EventSubscriber.CallMissed += OnCallMissedAsync;
			this.EventSubscriber.PinCodeRequested += OnPinCodeRequestedAsync;
			this.EventSubscriber.PresentationStarted += OnPresentationStarted;
			this.EventSubscriber.AudioMuteStateChanged += OnAudioMuteStateChanged;
			this.EventSubscriber.DeviceAudioLevelChanged += OnDeviceAudioLevelChanged;
		}

		protected override void UnregisterEvents()
		{
			this.deviceOrchestrator.Orchestrating -= DeviceOrchestrator_OrchestratingAsync;
			this.deviceOrchestrator.DevicesChanged -= DeviceOrchestrator_DevicesChangedAsync;
			this.deviceOrchestrator.DeviceConnected -= DeviceOrchestrator_DeviceConnectedAsync;
			this.deviceOrchestrator.DeviceMuted -= DeviceOrchestrator_DeviceMutedAsync;
			this.deviceOrchestrator.DeviceRevoked -= DeviceOrchestrator_DeviceRevokedAsync;
			this.deviceOrchestrator.DeviceBusy -= DeviceOrchestrator_DeviceBusyAsync;
			this.deviceOrchestrator.DeviceFaulted -= DeviceOrchestrator_DeviceFaultedAsync;

			this.EventSubscriber.ConnectionChanged -= OnConnectionChanged;
			this.EventSubscriber.ConnectionProgressed -= OnConnectionProgressed;
			this.EventSubscriber.ConnectionAborted -= OnConnectionAborted;
			this.EventSubscriber.ConnectionFailed -= OnConnectionFailed;
			this.EventSubscriber.CallEstablished -= OnCallEstablishedAsync;
			this.EventSubscriber.CallMissed -= OnCallMissedAsync;
			this.EventSubscriber.PinCodeRequested -= OnPinCodeRequestedAsync;
			this.EventSubscriber.PresentationStarted -= OnPresentationStarted;
			this.EventSubscriber.AudioMuteStateChanged -= OnAudioMuteStateChanged;
			this.EventSubscriber.DeviceAudioLevelChanged -= OnDeviceAudioLevelChanged;
		}

		/// <summary>
		/// Only when the base agrees to close is the microphone level listener switched off. This
		/// happens only if microphone access is granted. The base result is returned as is.
		/// </summary>
		public override async Task<bool> RequestCloseViewAsync(bool exit)
		{
			if (await base.RequestCloseViewAsync(exit).ConfigureAwait(false))
			{
				if (privacyService.IsDeviceAccessGranted(DeviceType.Microphone))
				{
					await deviceOrchestrator.ToggleAudioLevelListenerAsync(DeviceType.Microphone, false);
				}
				return true;
			}
			return false;
		}

		public override async Task OnViewLoadedAsync()
		{
			// Without device consent the page cannot show devices, so it navigates back and skips
			// all loading.
			if (!await ConsentDeviceAccessAsync()) // Require device consent
			{
				await NavigationService.GoBackAsync();
				return;
			}

			await serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo =>
			{
				// Devices are refreshed and saved before any list is read, so the queries below
				// see the current hardware.
				deviceRepo.RefreshDevices();
				await deviceRepo.SaveChangesAsync();

				// Set before any device is selected. On first load the mute change handlers
				// therefore find no selected device and toggle nothing.
				this.MicrophoneMuted = conference.MicrophoneMuted;
				this.CameraMuted = conference.CameraMuted;

				CameraDevices.AddRange(await deviceRepo.GetCamerasAsync());
				MicrophoneDevices.AddRange(await deviceRepo.GetMicrophonesAsync());
				SpeakerDevices.AddRange(await deviceRepo.GetSpeakersAsync());

				// The initial selection comes from the repository's available-device queries
				// rather than from the Selected flag used on reloads.
				this.SelectedCameraDevice = await deviceRepo.GetAvailableCameraAsync();
				this.SelectedMicrophoneDevice = await deviceRepo.GetAvailableMicrophoneAsync();
				this.SelectedSpeakerDevice = await deviceRepo.GetAvailableSpeakerAsync();
			});

			// Waits for any running orchestration to finish, but only when the multimedia settings
			// page is not open.
			if (!IsMultimediaSettingsOpen()) await deviceOrchestrator.WaitWhileOrchestratingAsync();

			// Videos are acquired first, then devices are connected and the level meter is
			// started. DevicesLoaded is set last, so Join stays disabled until all of these steps
			// have finished.
			await AcquireVideosCommand.ExecuteAsync(null);
			await ConnectDevicesCommand.ExecuteAsync(null);
			await this.deviceOrchestrator.ToggleAudioLevelListenerAsync(DeviceType.Microphone, true);

			DevicesLoaded = true;
		}

		public override async Task OnViewUnloadedAsync()
		{
			// Resources are kept when moving on to the conference page, while the multimedia
			// settings page is open, or when the navigation stack is empty. Only otherwise are
			// videos released and devices disconnected.
			if (!IsConferenceOpen() && !IsMultimediaSettingsOpen() && !NavigationService.IsEmpty())
			{
				await ReleaseVideosCommand.ExecuteAsync(null).ConfigureAwait(false);
				await DisconnectDevicesCommand.ExecuteAsync(null).ConfigureAwait(false);
			}
		}

		private Task DeviceOrchestrator_OrchestratingAsync(OrchestratingEventArgs args)
		{
			// Mirrors the orchestrator's busy flag; while it is true, CanJoin returns false.
			return DispatchAsync(() =>
			{
				DeviceOrchestrating = args.Orchestrating;
			});
		}

		private Task DeviceOrchestrator_DevicesChangedAsync(DevicesChangedEventArgs args)
		{
			return DispatchAsync(async () =>
			{
				await serviceProvider.RunInScopeAsync<IDeviceRepository>(async deviceRepo =>
				{
					CameraDevices.UpdateCollection(await deviceRepo.GetCamerasAsync());
					MicrophoneDevices.UpdateCollection(await deviceRepo.GetMicrophonesAsync());
					SpeakerDevices.UpdateCollection(await deviceRepo.GetSpeakersAsync());
					// If no reloaded device is flagged Selected, the previous selection is kept
					// instead of being cleared.
					SelectedCameraDevice = CameraDevices.SingleOrDefault(c => c.Selected) ?? SelectedCameraDevice;
					SelectedMicrophoneDevice = MicrophoneDevices.SingleOrDefault(c => c.Selected) ?? SelectedMicrophoneDevice;
					SelectedSpeakerDevice = SpeakerDevices.SingleOrDefault(c => c.Selected) ?? SelectedSpeakerDevice;
				});
			});
		}

		/// <summary>
		/// Each device event changes only the selected device of the matching type with the same
		/// Uid. Events for other devices are ignored.
		/// </summary>
		private Task DeviceOrchestrator_DeviceConnectedAsync(DeviceConnectedEventArgs args)
		{
			return DispatchAsync(() =>
			{
				switch (args.Type)
				{
					case DeviceType.Camera:
						// State lives on the device model, so changing it raises nothing by
						// itself, and the derived properties are re-raised here.
						if (SelectedCameraDevice?.Uid == args.Uid)
						{
							SelectedCameraDevice.State = DeviceState.Active;
							// State is a property of the device model, so the derived properties
							// have to be re-raised by hand.
							OnPropertyChanged(nameof(CameraDeviceState));
							OnPropertyChanged(nameof(SelfPrimaryActive));
						}
						break;

					case DeviceType.Microphone:
						if (SelectedMicrophoneDevice?.Uid == args.Uid)
						{
							SelectedMicrophoneDevice.State = DeviceState.Active;
							OnPropertyChanged(nameof(MicrophoneDeviceState));
						}
						break;

					case DeviceType.Speaker:
						if (SelectedSpeakerDevice?.Uid == args.Uid)
						{
							// Speakers have no derived display property, so only the model state
							// changes.
							SelectedSpeakerDevice.State = DeviceState.Active;
						}
						break;
				}
			});
		}

		/// <summary>
		/// Only camera and microphone mute events are handled; speaker mute events fall through the
		/// switch unchanged.
		/// </summary>
		private Task DeviceOrchestrator_DeviceMutedAsync(DeviceMutedEventArgs args)
		{
			return DispatchAsync(() =>
			{
				switch (args.Type)
				{
					case DeviceType.Camera:
						if (SelectedCameraDevice?.Uid == args.Uid)
						{
							// Only the model state changes here, not CameraMuted. With CameraMuted
							// false, a muted event gives CameraDeviceState Muted, so
							// SelfPrimaryActive becomes false.
							SelectedCameraDevice.State = args.Muted ? DeviceState.Muted : DeviceState.Active;
							OnPropertyChanged(nameof(CameraDeviceState));
							OnPropertyChanged(nameof(SelfPrimaryActive));
						}
						break;

					case DeviceType.Microphone:
						if (SelectedMicrophoneDevice?.Uid == args.Uid)
						{
							SelectedMicrophoneDevice.State = args.Muted ? DeviceState.Muted : DeviceState.Active;
							OnPropertyChanged(nameof(MicrophoneDeviceState));
						}
						break;
				}
			});
		}

		/// <summary>
		/// A revoked selected device is marked Revoked. CameraDeviceState reports it unless
		/// CameraMuted is true, which takes precedence.
		/// </summary>
		private Task DeviceOrchestrator_DeviceRevokedAsync(DeviceRevokedEventArgs args)
		{
			return DispatchAsync(() =>
			{
				switch (args.Type)
				{
					case DeviceType.Camera:
						if (SelectedCameraDevice?.Uid == args.Uid)
						{
							SelectedCameraDevice.State = DeviceState.Revoked;
							OnPropertyChanged(nameof(CameraDeviceState));
							OnPropertyChanged(nameof(SelfPrimaryActive));
						}
						break;

					case DeviceType.Microphone:
						if (SelectedMicrophoneDevice?.Uid == args.Uid)
						{
							SelectedMicrophoneDevice.State = DeviceState.Revoked;
							OnPropertyChanged(nameof(MicrophoneDeviceState));
						}
						break;

					case DeviceType.Speaker:
						if (SelectedSpeakerDevice?.Uid == args.Uid)
						{
							SelectedSpeakerDevice.State = DeviceState.Revoked;
						}
						break;
				}
			});
		}

		/// <summary>
		/// A busy selected device is marked Busy, which keeps SelfPrimaryActive false for a camera.
		/// </summary>
		private Task DeviceOrchestrator_DeviceBusyAsync(DeviceBusyEventArgs args)
		{
			return DispatchAsync(() =>
			{
				switch (args.Type)
				{
					case DeviceType.Camera:
						if (SelectedCameraDevice?.Uid == args.Uid)
						{
							SelectedCameraDevice.State = DeviceState.Busy;
							OnPropertyChanged(nameof(CameraDeviceState));
							OnPropertyChanged(nameof(SelfPrimaryActive));
						}
						break;

					case DeviceType.Microphone:
						if (SelectedMicrophoneDevice?.Uid == args.Uid)
						{
							SelectedMicrophoneDevice.State = DeviceState.Busy;
							OnPropertyChanged(nameof(MicrophoneDeviceState));
						}
						break;

					case DeviceType.Speaker:
						if (SelectedSpeakerDevice?.Uid == args.Uid)
						{
							SelectedSpeakerDevice.State = DeviceState.Busy;
						}
						break;
				}
			});
		}

		/// <summary>
		/// A faulted selected device falls back to None, the same state as having no device
		/// selected.
		/// </summary>
		private Task DeviceOrchestrator_DeviceFaultedAsync(DeviceFaultedEventArgs args)
		{
			return DispatchAsync(() =>
			{
				switch (args.Type)
				{
					case DeviceType.Camera:
						if (SelectedCameraDevice?.Uid == args.Uid)
						{
							SelectedCameraDevice.State = DeviceState.None;
							OnPropertyChanged(nameof(CameraDeviceState));
							OnPropertyChanged(nameof(SelfPrimaryActive));
						}
						break;

					case DeviceType.Microphone:
						if (SelectedMicrophoneDevice?.Uid == args.Uid)
						{
							SelectedMicrophoneDevice.State = DeviceState.None;
							OnPropertyChanged(nameof(MicrophoneDeviceState));
						}
						break;

					case DeviceType.Speaker:
						if (SelectedSpeakerDevice?.Uid == args.Uid)
						{
							SelectedSpeakerDevice.State = DeviceState.None;
						}
						break;
				}
			});
		}

		/// <summary>
		/// Only the state value is applied here; CanAbort reads it.
		/// </summary>
		private void OnConnectionChanged(ConnectionChangedEventArgs args)
		{
			DispatchAsync(() =>
			{
				ConnectionState = args.State;
			});
		}

		private void OnConnectionProgressed(ConnectionProgressedEventArgs args)
		{
		}

		private void OnConnectionAborted(ConnectionAbortedEventArgs args)
		{
			// Stops the busy indicator and returns to the previous page.
			this.loadingService.StopBusyIndicatorAsync();
			DispatchAsync(NavigationService.GoBackAsync);
		}

		private void OnConnectionFailed(ConnectionFailedEventArgs args)
		{
			this.loadingService.StopBusyIndicatorAsync();
			// The error type's name is looked up through GetLocalizedOr, with the event's
			// ErrorMessage as the alternative text, and shown as an info toast.
			this.toastService.DisplayInfoMessageAsync(args.ErrorType.ToString().GetLocalizedOr(args.ErrorMessage));
			DispatchAsync(NavigationService.GoBackAsync);
		}

		private async Task OnCallEstablishedAsync(CallEstablishedEventArgs args)
		{
			// The mute flags come from the derived device states, not from CameraMuted alone. A
			// busy or revoked camera, for example, is passed as not muted, because its
			// CameraDeviceState is Busy or Revoked rather than Muted.
			this.conference.Initiate(null, null, CameraDeviceState == DeviceState.Muted, MicrophoneDeviceState == DeviceState.Muted, null);
			await SendMessageAsync(new ConnectionEstablishedMessage());
			// The updated conference becomes the conference page's parameter. The busy indicator
			// is stopped only after that navigation.
			await NavigateToAsync<ConferenceViewModel>(conference);
			await this.loadingService.StopBusyIndicatorAsync();
		}

		private async Task OnCallMissedAsync(CallMissedEventArgs args)
		{
			// Stops the indicator and returns to the previous page when the incoming call is
			// missed.
			await loadingService.StopBusyIndicatorAsync().ConfigureAwait(false);
			await DispatchAsync(NavigationService.GoBackAsync).ConfigureAwait(false);
		}

		private async Task<PinCodeResponse> OnPinCodeRequestedAsync(PinCodeRequestedEventArgs args)
		{
			// Shows the busy indicator while the PIN dialogs run. The connection indicator, with
			// AbortCommand, replaces it unless the user aborted. The response goes back to the
			// event source.
			await loadingService.StartBusyIndicatorAsync(null, true);
			var response = await RequestPinCodeAsync(args.PinRequired);
			if (!response.Abort) await loadingService.StartConnectionIndicatorAsync("Join_DialInIndicator".GetLocalized(), AbortCommand);
			return response;
		}

		private void OnPresentationStarted(PresentationStartedEventArgs args)
		{
			// Recorded on the conference so the conference page receives it.
			conference.PresentationStarted = true;
		}

		private void OnAudioMuteStateChanged(AudioMuteStateChangedEventArgs e)
		{
		}

		private void OnDeviceAudioLevelChanged(DeviceAudioLevelChangedEventArgs args)
		{
			// Only the level value is copied into MicrophoneLevel.
			DispatchAsync(() => MicrophoneLevel = args.Level.Level);
		}

		/// <summary>
		/// Resizes the self primary video
		/// </summary>
		/// <param name="size"></param>
		[RelayCommand]
		private void ResizeSelfPrimary(SizeInt32 size)
		{
			// Forwards the new pixel size of the self-view to the meeting orchestrator.
			this.meetingOrchestrator.ResizeVideoHandle(VideoType.SelfPrimary, size.Width, size.Height);
		}

		/// <summary>
		/// Joins the conference
		/// </summary>
		/// <returns></returns>
		[RelayCommand(CanExecute = nameof(CanJoin)), InterceptCommand]
		private async Task JoinAsync()
		{
			// The indicator is shown and the settings window closed before the promise is
			// resolved, so whoever awaits the promise continues with the indicator already up.
			await this.loadingService.StartConnectionIndicatorAsync("Join_DialInIndicator".GetLocalized(), AbortCommand);
			activationService.Deactivate<WinClient.Presentation.Windows.SettingsWindow>();
			this.joinIncomingCallPromise.TrySetResult(true);
		}

		/// <summary>
		/// Aborts the meeting joining process
		/// </summary>
		/// <returns></returns>
		[RelayCommand(CanExecute = nameof(CanAbort)), InterceptCommand]
		private Task AbortAsync()
		{
			// Shows the dial-out indicator and returns the leave task.
			this.loadingService.StartConnectionIndicatorAsync("Join_DialOutIndicator".GetLocalized());
			return meetingOrchestrator.LeaveAsync(true);
		}

		/// <summary>
		/// Mutes or unmutes the microphone
		/// </summary>
		[RelayCommand, InterceptCommand]
		private void MuteUnmuteAudio()
		{
			// Flipping the flag runs OnMicrophoneMutedChanged through the generated setter.
			MicrophoneMuted = !MicrophoneMuted;
		}

		/// <summary>
		/// Mutes or unmutes the camera
		/// </summary>
		[RelayCommand, InterceptCommand]
		private void MuteUnmuteVideo()
		{
			CameraMuted = !CameraMuted;
		}

		/// <summary>
		/// Connects the devices
		/// </summary>
		[RelayCommand, InterceptCommand]
		private Task ConnectDevicesAsync()
		{
			// The three picks run concurrently. A pick with no selected device finishes at once
			// without calling the orchestrator.
			return Task.WhenAll(
				PickCameraDeviceCommand.ExecuteAsync(null),
				PickMicrophoneDeviceCommand.ExecuteAsync(null),
				PickSpeakerDeviceCommand.ExecuteAsync(null));
		}

		/// <summary>
		/// Disconnects the devices
		/// </summary>
		[RelayCommand, InterceptCommand]
		private Task DisconnectDevicesAsync()
		{
			// Disconnects all three selections concurrently; null selections are skipped.
			return Task.WhenAll(
				DisconnectDeviceAsync(SelectedCameraDevice),
				DisconnectDeviceAsync(SelectedMicrophoneDevice),
				DisconnectDeviceAsync(SelectedSpeakerDevice));
		}

		/// <summary>
		/// Acquires the video resources (main and presentation videos) used for meetings
		/// </summary>
		/// <returns></returns>
		[RelayCommand, InterceptCommand]
		private async Task AcquireVideosAsync()
		{
			// Main is acquired before Preso; each step awaits the one before it.
			await AcquireVideoAsync(VideoType.Main);
			await AcquireVideoAsync(VideoType.Preso);
		}

		/// <summary>
		/// Releases the video resources (main and presentation videos) used for meetings
		/// </summary>
		/// <returns></returns>
		[RelayCommand, InterceptCommand]
		private async Task ReleaseVideosAsync()
		{
			// Release follows the same order as acquisition: Main, then Preso.
			await ReleaseVideoAsync(VideoType.Main);
			await ReleaseVideoAsync(VideoType.Preso);
		}

		/// <summary>
		/// Picks the default camera device
		/// </summary>
		/// <returns></returns>
		[RelayCommand, InterceptCommand]
		private Task PickCameraDeviceAsync()
		{
			// Passes the current CameraMuted flag along with the device Uid.
			return ConnectDeviceAsync(SelectedCameraDevice, CameraMuted);
		}

		/// <summary>
		/// Picks the default microphone device
		/// </summary>
		/// <returns></returns>
		[RelayCommand, InterceptCommand]
		private Task PickMicrophoneDeviceAsync()
		{
			return ConnectDeviceAsync(SelectedMicrophoneDevice, MicrophoneMuted);
		}

		/// <summary>
		/// Picks the default speaker device
		/// </summary>
		/// <returns></returns>
		[RelayCommand, InterceptCommand]
		private Task PickSpeakerDeviceAsync()
		{
			// No mute flag is passed, so the orchestrator receives null for the speaker.
			return ConnectDeviceAsync(SelectedSpeakerDevice);
		}

		/// <summary>
		/// Opens the device privacy settings
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		/// <exception cref="DeviceTypeNotSupportedException"></exception>
		[RelayCommand, InterceptCommand]
		private Task OpenDevicePrivacySettingsAsync(object param)
		{
			// Only Camera and Microphone have a settings URI. Any other parsed type throws
			// DeviceTypeNotSupportedException.
			var deviceType = param.ParseEnum<DeviceType>();
			Uri privacySettingsUri;
			switch (deviceType)
			{
				case DeviceType.Camera:
					privacySettingsUri = new("ms-settings:privacy-webcam");
					break;

				case DeviceType.Microphone:
					privacySettingsUri = new("ms-settings:privacy-microphone");
					break;

				default:
					throw new DeviceTypeNotSupportedException(deviceType);
			}

			// Opens the matching Windows privacy settings page through the ms-settings scheme.
			return global::Windows.System.Launcher.LaunchUriAsync(privacySettingsUri).AsTask();
		}

		private bool CanJoin()
		{
			// Join needs a completed view load and no orchestration in progress.
			return DevicesLoaded && !DeviceOrchestrating;
		}

		private bool CanAbort()
		{
			// Aborting is allowed in every connection state except Connected.
			return ConnectionState != ConnectionState.Connected;
		}

		private async Task<bool> ConsentDeviceAccessAsync()
		{
			// This check takes no device type, unlike the microphone-only check in
			// RequestCloseViewAsync. When it fails, the consent dialog is shown.
			if (!privacyService.IsDeviceAccessGranted())
			{
				// A refused dialog returns false and skips initialization. An accepted dialog
				// initializes the meeting orchestrator before returning true.
				if (!await InteractionService.DisplayDeviceConsentDialogAsync().ConfigureAwait(false)) return false;
				await meetingOrchestrator.InitAsync(false, true);
			}
			return true;
		}

		private async Task ConnectDeviceAsync(DeviceModel selectedDevice, bool? muted = null)
		{
			// A null selection is skipped, so a missing device never reaches the orchestrator.
			if (selectedDevice != null)
			{
				await deviceOrchestrator.SelectDeviceAsync(selectedDevice.Uid, muted);
			}
		}

		private async Task DisconnectDeviceAsync(DeviceModel selectedDevice)
		{
			if (selectedDevice != null)
			{
				await deviceOrchestrator.DeselectDeviceAsync(selectedDevice.Uid);
			}
		}

		private Task AcquireVideoAsync(VideoType videoType)
		{
			return meetingOrchestrator.AcquireVideoHandleAsync(videoType);
		}

		private Task ReleaseVideoAsync(VideoType videoType)
		{
			return meetingOrchestrator.ReleaseVideoHandleAsync(videoType);
		}

		private async Task<PinCodeResponse> RequestPinCodeAsync(bool pinRequired)
		{
			// Confirmed and aborted start false. Each branch below sets at most one of them, and
			// the result carries both flags with the PIN.
			bool confirmed = false, aborted = false;
			string pinCode = null;
			if (pinRequired)
			{
				pinCode = await InteractionService
					.DisplayPinCodePromptDialogAsync(pinRequired: true)
					.ConfigureAwait(false);
				// With a PIN required, an empty or whitespace-only entry counts as an abort.
				confirmed = !pinCode.IsNullOrEmptyOrWhiteSpace();
				aborted = !confirmed;
			}
			else
			{
				// Without a required PIN, a yes/no/cancel dialog asks the user. Yes leads to a PIN
				// prompt, no confirms with a null PIN, and cancel (null) aborts.
				bool? guestHosted = await InteractionService
					.DisplayDismissibleConfirmDialogAsync("Join_HostModalTitle".GetLocalized(), string.Empty, DialogButton.YesNoCancel)
					.ConfigureAwait(false);
				if (guestHosted == true)
				{
					pinCode = await InteractionService.DisplayPinCodePromptDialogAsync(pinRequired: false);
					// Accepts an exact empty string or any entry with visible characters. For
					// example, "" confirms, "1234" confirms, and "  " aborts because its length is
					// 2 and it is whitespace only.
					confirmed = pinCode?.Length == 0 || !pinCode.IsNullOrEmptyOrWhiteSpace();
					aborted = !confirmed;
				}
				else if (guestHosted == false)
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
		/// Checks for whether multimedia settings control panel is open
		/// </summary>
		/// <returns></returns>
		private bool IsMultimediaSettingsOpen()
		{
			// Looks in the settings navigation stack for the multimedia settings page.
			return settingsNavigationService.HasPage<Views.Pages.Settings.MultimediaSettingsPage>();
		}

		/// <summary>
		/// Checks for whether conference page is open
		/// </summary>
		/// <returns></returns>
		private bool IsConferenceOpen()
		{
			// Looks in the main navigation stack for the conference page.
			return this.NavigationService.HasPage<Views.Pages.Main.ConferencePage>();
		}

		/// <summary>
		/// Provides handling for the device muted property changed event
		/// </summary>
		/// <param name="value"></param>
		[InterceptProperty]
		partial void OnCameraMutedChanged(bool value)
		{
			// With no camera selected, the flag changes but no device state or orchestrator call
			// follows. Otherwise the model state is flipped through GetToggledState and the
			// orchestrator is asked to toggle the device by Uid.
			if (SelectedCameraDevice != null)
			{
				SelectedCameraDevice.State = SelectedCameraDevice.GetToggledState();
				this.deviceOrchestrator.ToggleDeviceMutedAsync(SelectedCameraDevice.Uid);
			}
		}

		/// <summary>
		/// Provides handling for the device muted property changed event
		/// </summary>
		/// <param name="value"></param>
		[InterceptProperty]
		partial void OnMicrophoneMutedChanged(bool value)
		{
			// Mirrors the camera handler: it acts only when a microphone is selected, flipping its
			// state and toggling it in the orchestrator.
			if (SelectedMicrophoneDevice != null)
			{
				SelectedMicrophoneDevice.State = SelectedMicrophoneDevice.GetToggledState();
				this.deviceOrchestrator.ToggleDeviceMutedAsync(SelectedMicrophoneDevice.Uid);
			}
		}
	}
}
