/*
 * Wraps one native Pulse handle and turns the library's C callbacks into .NET events. The
 * constructor creates the handle and binds the four delegates reused on many calls. InitInfinity
 * and InitMedia then register the conference, registration and device callbacks once each, and the
 * events they feed can only fire after that. Request methods start asynchronous operations whose
 * result and progress callbacks carry an OperationType in their user context, which
 * OnOperationResult uses to route outcomes to connection or registration events. The device list,
 * the last status response and the data session configs are shared between caller threads and
 * native callbacks under one lock. Every action is reported through ActionExecuted, and Dispose
 * releases the native memory.
 */
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Constants;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal.Exceptions;
using Quabelix.PulseSharp.Internal.Extensions;
using Quabelix.PulseSharp.Internal.Interop;
using Quabelix.PulseSharp.NativeDelegates;
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeMethods;
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.Internal
{
    /// <summary>
    /// The native client shared by the Api facades. Each member calls the native library; the
    /// callbacks registered with it raise the events below, on the library's own threads. Every
    /// delegate handed to native code is kept in a field or in <see cref="callbacks"/> for the
    /// client's life, and every pointer the library returns is released with its free partner.
    /// </summary>
    public class PulseClient : IDisposable
    {
        /// <summary>
        /// Handed to pulse_data_session_pull_frame_data as the timeout of each pull made by
        /// ReadFrame.
        /// </summary>
        private const ulong FramePullTimeoutMs = 100;
        /// <summary>
        /// Passed to pulse_media_stats_get as its window argument on every GetMediaStats call.
        /// </summary>
        private const uint StatisticsWindowSize = 10;
        /// <summary>
        /// QueryAlias passes this value for both limit arguments of
        /// pulse_registrations_query_alias.
        /// </summary>
        private const int AliasLimit = 10;

        /// <summary>
        /// The device lists RefreshDevices reads, in this order: audio input, audio output, video
        /// input. The combined list keeps that order, and FindDevice searches it by device id
        /// across all three kinds.
        /// </summary>
        private static readonly (PulseMediaType Type, PulseMediaDirection Direction)[] DeviceKinds =
        [
            (PulseMediaType.PULSE_MEDIA_AUDIO, PulseMediaDirection.PULSE_MEDIA_INPUT),
            (PulseMediaType.PULSE_MEDIA_AUDIO, PulseMediaDirection.PULSE_MEDIA_OUTPUT),
            (PulseMediaType.PULSE_MEDIA_VIDEO, PulseMediaDirection.PULSE_MEDIA_INPUT),
        ];

        /// <summary>
        /// Only Guard writes to it, logging exceptions that callbacks throw before they can reach
        /// native code.
        /// </summary>
        private readonly ILogger logger;
        /// <summary>
        /// Guards mediaDevices, statusResponse, dataSessionConfigs and the teardown in Dispose.
        /// Device refreshes come from both caller threads and the library's device-change callback,
        /// so each refresh runs under this lock.
        /// </summary>
        private readonly object sync = new();
        /// <summary>
        /// Filled by Keep during InitInfinity and InitMedia and never cleared, so every registered
        /// delegate stays reachable as long as the client does.
        /// </summary>
        private readonly List<Delegate> callbacks = [];
        /// <summary>
        /// These four are created once in the constructor and handed to native code on many calls:
        /// every async request, every device iteration and every audio-level registration. Holding
        /// them in fields keeps each one reachable for as long as the client exists.
        /// </summary>
        private readonly PulseAsyncOperationResultCallback resultCallback;
        private readonly PulseOperationProgressCallback progressCallback;
        private readonly PulseDeviceIteratorFunc deviceIterator;
        private readonly PulseDeviceAudioLevelFunc audioLevelCallback;
        /// <summary>
        /// One native config per content and direction pair, stored by CreateDataSession only when
        /// the connect succeeds. DestroyDataSession or Dispose frees it.
        /// </summary>
        private readonly Dictionary<(PulseMediaContent, PulseMediaDirection), nint> dataSessionConfigs = [];

        /// <summary>
        /// The native client. It stays non-zero from construction until Dispose sets it to zero,
        /// and Dispose uses that to run its teardown once.
        /// </summary>
        private nint handle;
        /// <summary>
        /// Set only at the end of InitInfinity. If a registration throws, the flag stays false and
        /// the next call starts registering again from the first callback.
        /// </summary>
        private bool infinityInitialized;
        /// <summary>
        /// Set only after InitMedia has read the device lists, so a failed read leaves the flag
        /// false.
        /// </summary>
        private bool mediaInitialized;
        /// <summary>
        /// Null until MediaDevices or InitMedia first reads the lists. Each entry owns a native
        /// device copy that the next refresh or Dispose frees.
        /// </summary>
        private List<PulseMediaDevice>? mediaDevices;
        // The last status response stays allocated until the next query or Dispose, because
        // ConferenceStatus reads its breakout, message and classification pointers after the call.
        private nint statusResponse;
        // The incoming call being connected; CallEstablished is raised for it when the connection
        // succeeds.
        private IncomingCall? incomingCall;

        /// <summary>
        /// Creates the native client only. No callback is registered until InitInfinity and
        /// InitMedia run.
        /// </summary>
        public PulseClient(ILoggerFactory loggerFactory)
        {
            logger = loggerFactory.Create("PulseClient");
            // Method-group conversions create each delegate instance here once. ResultConfig,
            // ProgressConfig, RefreshDevices and ListenDeviceLevel then pass these same instances
            // on every call.
            resultCallback = OnOperationResult;
            progressCallback = OnOperationProgress;
            deviceIterator = OnDeviceListed;
            audioLevelCallback = OnAudioLevels;

            // pulse_new returns zero on failure, and the constructor then throws, so a constructed
            // client always holds a non-zero handle until Dispose.
            handle = PulseConnect.pulse_new();
            if (handle == 0)
            {
                throw new InvalidOperationException("The native Pulse client could not be created.");
            }
        }

        #region --- Events ------------------------------------------------------------------------

        /// <summary>
        /// An AsyncEventHandler with a result type returns a task whose result the native callback
        /// waits for and hands back to the library; with no subscriber, the callback uses the
        /// type's default value (false or null).
        /// </summary>
        public event AsyncEventHandler<bool, SsoProviderSelectedEventArgs> SsoRegistrationProviderSelected;
        public event AsyncEventHandler<bool, SsoProviderSelectedEventArgs> SsoRegistrationProviderReselected;
        public event AsyncEventHandler<bool, SsoProviderSelectedEventArgs> SsoConferenceProviderSelected;
        public event AsyncEventHandler<string, SsoProvidersSelectedEventArgs> SsoRegistrationProvidersSelected;
        public event AsyncEventHandler<string, SsoProvidersSelectedEventArgs> SsoRegistrationProvidersReselected;
        public event AsyncEventHandler<string, SsoProvidersSelectedEventArgs> SsoConferenceProvidersSelected;
        public event AsyncEventHandler<string, SsoTokenRequestEventArgs> SSOTokenRequest;
        public event AsyncEventHandler<bool, TlsApprovalRequestedEventArgs> TlsApprovalRequested;
        /// <summary>
        /// OnPinCodeRequest reads Abort, Accept and PinCode from the handler's response.
        /// </summary>
        public event AsyncEventHandler<PinCodeResponse, PinCodeRequestedEventArgs> PinCodeRequested;
        public event EventHandler<ConnectionProgressedEventArgs> ConnectionProgressed;
        public event EventHandler<ConnectionAbortedEventArgs> ConnectionAborted;
        public event EventHandler<RegistrationAbortedEventArgs> RegistrationAborted;
        public event EventHandler<ConnectionFailedEventArgs> ConnectionFailed;
        public event EventHandler<RegistrationFailedEventArgs> RegistrationFailed;
        public event EventHandler<OperationFailedEventArgs> OperationFailed;
        public event EventHandler<RegistrationChangedEventArgs> RegistrationChanged;
        public event EventHandler<RegistrationProgressedEventArgs> RegistrationProgressed;
        /// <summary>
        /// The handler's answer is true to accept, false to decline, and null when the call goes
        /// unanswered.
        /// </summary>
        public event AsyncEventHandler<bool?, CallIncomingEventArgs> CallIncoming;
        public event AsyncEventHandler<bool, CallAcceptedEventArgs> CallAccepted;
        public event AsyncEventHandler<CallDeclinedEventArgs> CallDeclined;
        public event AsyncEventHandler<CallEstablishedEventArgs> CallEstablished;
        public event AsyncEventHandler<CallMissedEventArgs> CallMissed;
        public event EventHandler<ConnectionChangedEventArgs> ConnectionChanged;
        public event EventHandler<ConferenceUpdatedEventArgs> ConferenceUpdated;
        public event EventHandler<LayoutUpdatedEventArgs> LayoutUpdated;
        public event EventHandler<MessageReceivedEventArgs> MessageReceived;
        public event EventHandler<RemoteDisconnectedEventArgs> RemoteDisconnected;
        public event EventHandler<ConnectionRejectedEventArgs> ConnectionRejected;
        public event EventHandler<ConnectionUnacknowledgedEventArgs> ConnectionUnacknowledged;
        public event EventHandler<PresentationStartedEventArgs> PresentationStarted;
        public event EventHandler<PresentationStoppedEventArgs> PresentationStopped;
        public event AsyncEventHandler<ParticipantsUpdatedEventArgs> ParticipantsUpdated;
        public event AsyncEventHandler<SpeakerParticipantsUpdatedEventArgs> SpeakerParticipantsUpdated;
        public event AsyncEventHandler<ParticipantRefreshedEventArgs> ParticipantRefreshed;
        public event AsyncEventHandler<ParticipantCreatedEventArgs> ParticipantCreated;
        public event AsyncEventHandler<ParticipantDeletedEventArgs> ParticipantDeleted;
        public event AsyncEventHandler<RoomPreTransferredEventArgs> RoomPreTransferred;
        public event EventHandler<RoomPostTransferredEventArgs> RoomPostTransferred;
        public event EventHandler<DeviceErrorEventArgs> DeviceError;
        public event EventHandler<DevicesUpdatedEventArgs> DevicesUpdated;
        public event EventHandler<DeviceAudioLevelChangedEventArgs> DeviceAudioLevelChanged;
        public event EventHandler<DeviceAudioLevelsChangedEventArgs> DeviceAudioLevelsChanged;
        public event AsyncEventHandler<bool, AudioUnmuteApprovalRequestedEventArgs> AudioUnmuteApprovalRequested;
        public event EventHandler<AudioMuteStateChangedEventArgs> AudioMuteStateChanged;
        public event EventHandler<bool, VersionEventArgs> Version;
        /// <summary>
        /// A null result tells OnStorageGet that the key has no value, which it reports to the
        /// library as -1.
        /// </summary>
        public event AsyncEventHandler<SecureString, StorageValueGetEventArgs> StorageValueGet;
        public event AsyncEventHandler<bool, StorageValueSetEventArgs> StorageValueSet;
        public event EventHandler<ActionExecutedEventArgs> ActionExecuted;

        #endregion

        #region --- Set-up ------------------------------------------------------------------------

        /// <summary>
        /// The devices of every kind, read from the library on first use and again whenever it
        /// reports a change of its device lists.
        /// </summary>
        public IReadOnlyList<PulseMediaDevice> MediaDevices
        {
            // The lazy first read runs under the lock, so two threads reading at once do not both
            // fill the list. Each refresh builds a new list and assigns it to the field.
            get
            {
                lock (sync)
                {
                    if (mediaDevices is null)
                    {
                        RefreshDevices();
                    }
                    // RefreshDevices either assigns the field or throws, so the field is not null
                    // here.
                    return mediaDevices!;
                }
            }
        }

        /// <summary>
        /// Registers the conference, registration, sign-on and prompt callbacks, once.
        /// </summary>
        public void InitInfinity()
        {
            // Repeated calls return at once, so each callback is handed to the library only once
            // per client.
            if (infinityInitialized)
            {
                return;
            }

            // Connection callbacks
            Func<string, Exception> connectCallback = name => new PulseOptionsConnectCallbackException(name);
            // Each delegate goes through Keep before the library receives it. Option throws the
            // group's exception, named after the callback, when the library refuses a
            // registration; registrations made before that one stay in place.
            Option(PulseOptions.pulse_options_set_version_callback(handle, new PulseVersionCallbackConfig { func = Keep(new PulseVersionCallback(OnVersion)) }),
                "version", connectCallback);
            Option(PulseOptions.pulse_options_set_conference_state_callback(handle, new PulseConferenceStatusCallbackConfig { func = Keep(new PulseConferenceStatusInfoCallback(OnConferenceState)) }),
                "conference state", connectCallback);
            Option(PulseOptions.pulse_options_set_tls_degrade_approval_callback(handle, new PulseTLSDegradeApprovalCallbackConfig { func = Keep(new PulseTLSDegradeApprovalCallback(OnTlsDegradeApproval)) }),
                "TLS degrade approval", connectCallback);
            Option(PulseOptions.pulse_options_set_pin_code_request_callbacks(handle, new PulsePinCodeRequestCallbackConfig { func = Keep(new PulsePinCodeRequestCallback(OnPinCodeRequest)) }),
                "PIN code request", connectCallback);
            // The selection and request callbacks are registered together in one config: the first
            // picks a provider from a list, the second delivers the token for a provider's login
            // URL.
            Option(PulseOptions.pulse_options_set_sso_provider_callbacks(handle, new PulseSSOProviderCallbackConfig
                {
                    selection_callback = Keep(new PulseSSOProviderSelectionCallback(OnSsoProviderSelection)),
                    request_callback = Keep(new PulseSSOProviderRequestCallback(OnSsoProviderRequest)),
                }),
                "SSO provider", connectCallback);
            // The library reads and writes its stored values through these callbacks, which
            // forward them to StorageValueGet and StorageValueSet.
            Option(PulseOptions.pulse_options_set_storage_callbacks(handle, new PulseStorageCallbackConfig
                {
                    set_data_callback = Keep(new PulseStorageSetDataCallback(OnStorageSet)),
                    get_data_callback = Keep(new PulseStorageGetDataCallback(OnStorageGet)),
                }),
                "storage", connectCallback);
            Option(PulseOptions.pulse_options_set_audio_unmute_approval_callback(handle, Keep(new PulseAudioUnmuteApprovalCallback(OnAudioUnmuteApproval)), 0),
                "audio unmute approval", connectCallback);
            Option(PulseOptions.pulse_options_set_audio_mute_state_changed_callback(handle, Keep(new PulseAudioMuteStateChangedCallback(OnAudioMuteStateChanged)), 0),
                "audio mute state changed", connectCallback);

            // Registration callbacks
            Func<string, Exception> registration = name => new PulseRegistrationConfigException(name);
            // A failure in this group throws PulseRegistrationConfigException rather than the
            // connection group's exception.
            Option(PulseOptions.pulse_options_set_registration_state_callback(handle, new PulseRegistrationStatusCallbackConfig { func = Keep(new PulseRegistrationStatusInfoCallback(OnRegistrationState)) }),
                "registration state", registration);
            // Incoming calls go to OnCallIncoming and calls cancelled before an answer go to
            // OnCallCancelled; together they produce the accepted, declined and missed call
            // events.
            Option(PulseOptions.pulse_options_set_registrations_events_callbacks(handle, new PulseRegistrationsEventCallbackConfig
                {
                    registrations_event_incoming_callback = Keep(new PulseRegistrationsEventIncomingCallback(OnCallIncoming)),
                    registrations_event_incoming_cancelled_callback = Keep(new PulseRegistrationsEventIncomingCancelledCallback(OnCallCancelled)),
                }),
                "registrations events", registration);

            // Conference events
            Func<string, Exception> conferenceEvent = name => new PulseOptionsConferenceEventsException(name);
            // Each conference event callback is registered on its own, and a refused registration
            // throws PulseOptionsConferenceEventsException naming it.
            Option(PulseOptions.pulse_options_set_conference_event_message_received_callback(handle, Keep(new PulseConferenceEventMessageReceivedCallback(OnMessageReceived)), 0), "message received", conferenceEvent);
            Option(PulseOptions.pulse_options_set_conference_event_conference_update_callback(handle, Keep(new PulseConferenceEventConferenceUpdateCallback(OnConferenceUpdate)), 0), "conference update", conferenceEvent);
            Option(PulseOptions.pulse_options_set_conference_event_participant_list_updated_callback(handle, Keep(new PulseConferenceEventParticipantListUpdatedCallback(OnParticipantListUpdated)), 0), "participant list updated", conferenceEvent);
            Option(PulseOptions.pulse_options_set_conference_event_participant_create_callback(handle, Keep(new PulseConferenceEventParticipantCreateCallback(OnParticipantCreate)), 0), "participant create", conferenceEvent);
            Option(PulseOptions.pulse_options_set_conference_event_participant_delete_callback(handle, Keep(new PulseConferenceEventParticipantDeleteCallback(OnParticipantDelete)), 0), "participant delete", conferenceEvent);
            Option(PulseOptions.pulse_options_set_conference_event_remote_disconnect_callback(handle, Keep(new PulseConferenceEventRemoteDisconnectCallback(OnRemoteDisconnect)), 0), "remote disconnect", conferenceEvent);
            Option(PulseOptions.pulse_options_set_conference_event_presentation_start_callback(handle, Keep(new PulseConferenceEventPresentationStartCallback(OnPresentationStart)), 0), "presentation start", conferenceEvent);
            Option(PulseOptions.pulse_options_set_conference_event_presentation_stop_callback(handle, Keep(new PulseConferenceEventPresentationStopCallback(OnPresentationStop)), 0), "presentation stop", conferenceEvent);
            Option(PulseOptions.pulse_options_set_conference_event_layout_callback(handle, Keep(new PulseConferenceEventLayoutCallback(OnLayout)), 0), "layout", conferenceEvent);
            Option(PulseOptions.pulse_options_set_conference_event_stage_callback(handle, Keep(new PulseConferenceEventStageCallback(OnStage)), 0), "stage", conferenceEvent);

            // Breakout rooms
            Func<string, Exception> breakoutRoom = name => new PulseOptionsBreakoutRoomsCallbackException(name);
            // The pre-transfer callback blocks until the RoomPreTransferred handlers finish; the
            // post-transfer callback only raises its event.
            Option(PulseOptions.pulse_options_set_breakout_room_pre_transfer_callback(handle, Keep(new PulseBreakoutRoomPreTransferCallback(OnRoomPreTransfer)), 0), "breakout room pre transfer", breakoutRoom);
            Option(PulseOptions.pulse_options_set_breakout_room_post_transfer_callback(handle, Keep(new PulseBreakoutRoomPostTransferCallback(OnRoomPostTransfer)), 0), "breakout room post transfer", breakoutRoom);

            // Reached only when every registration above succeeded.
            infinityInitialized = true;
        }

        /// <summary>
        /// Registers the device list and device error callbacks and reads the devices, once.
        /// </summary>
        public void InitMedia()
        {
            if (mediaInitialized)
            {
                return;
            }

            // One delegate serves both media types. OnDeviceListChanged ignores the type it is
            // given and rereads every kind of device.
            var listChanged = Keep(new PulseDeviceListChangeFunc(OnDeviceListChanged));
            foreach (var type in new[] { PulseMediaType.PULSE_MEDIA_AUDIO, PulseMediaType.PULSE_MEDIA_VIDEO })
            {
                // A refused registration throws with the media type, for example
                // PULSE_MEDIA_VIDEO.
                Option(PulseDevices.pulse_register_device_list_changed_callback(handle, type, listChanged, 0),
                    type.ToString(), _ => new PulseDeviceRegisterChangedException(type));
            }
            Option(PulseDevices.pulse_register_device_error_callback(handle, Keep(new PulseDeviceErrorFunc(OnDeviceError)), 0),
                "device error", _ => new PulseDeviceRegisterErrorException());

            // The devices are read after the change callbacks are registered, so a change reported
            // after this point triggers OnDeviceListChanged and another refresh.
            lock (sync)
            {
                RefreshDevices();
            }
            // If RefreshDevices throws, this line is not reached and the flag stays false.
            mediaInitialized = true;
        }

        /// <summary>
        /// Like the other Execute calls, this returns the library's code unchanged and also reports
        /// it through ActionExecuted.
        /// </summary>
        public PulseErrorType SetUserAgent(string userAgent) =>
            Execute(nameof(SetUserAgent), PulseOptions.pulse_options_set_application_user_agent_string(handle, userAgent), ("userAgent", userAgent));

        #endregion

        #region --- Connection --------------------------------------------------------------------

        /// <summary>
        /// Starts connecting; the outcome arrives through ConnectionChanged (connected) or the
        /// ConnectionAborted/Failed/Rejected/Unacknowledged events.
        /// </summary>
        public PulseErrorType RequestConnect(SipConnection connection)
        {
            // The option is a preference for this connection; a library that keeps its first value
            // still connects.
            Execute("SetDirectMediaSupported", PulseOptions.pulse_options_set_direct_media_supported(handle, connection.EnableDirectMedia), ("enable", connection.EnableDirectMedia));

            // The connection's Address is sent as the conference name and its Pin as the PIN code;
            // an empty or null Pin goes through as given.
            var config = new PulseRestConnectionConfig
            {
                server_address = connection.Server,
                display_name = connection.DisplayName,
                conference_name = connection.Address,
                pin_code = connection.Pin,
            };
            // ResultConfig and ProgressConfig tag both callbacks with OperationType.Connection, so
            // OnOperationResult raises connection events for this request. The code returned here
            // only tells whether the request was accepted to start.
            return Execute(nameof(RequestConnect), PulseConnect.pulse_connect_with_rest_async(handle, config, ResultConfig(OperationType.Connection), ProgressConfig(OperationType.Connection)),
                ("connection", connection.ToString()));
        }

        /// <summary>
        /// Uses the same Connection tag. A successful disconnect finds no pending incoming call in
        /// OnOperationResult and raises nothing, while a failure raises the same events a failed
        /// connect would.
        /// </summary>
        public PulseErrorType RequestDisconnect() =>
            Execute(nameof(RequestDisconnect), PulseConnect.pulse_disconnect_async(handle, ResultConfig(OperationType.Connection), ProgressConfig(OperationType.Connection)));

        /// <summary>
        /// Cancels a connection in progress, or disconnects at once when already connected.
        /// </summary>
        public PulseErrorType RequestAbortConnection() =>
            Execute(nameof(RequestAbortConnection), PulseConnect.pulse_is_connected(handle)
                ? PulseConnect.pulse_disconnect(handle, ProgressConfig(OperationType.Connection))
                : PulseConnect.pulse_cancel_request(handle));

        /// <summary>
        /// The maximum bit rate in kbps; the library counts bits per second.
        /// </summary>
        public uint GetBitRate() => PulseConnect.pulse_get_max_bitrate(handle) / 1000;

        /// <summary>
        /// The library takes bits per second, so 2048 kbps goes over as 2,048,000. GetBitRate
        /// divides by 1000 and drops the remainder, so a native 1,500,500 reads back as 1500.
        /// </summary>
        public void SetBitRate(uint maxKbps) => PulseConnect.pulse_set_max_bitrate(handle, maxKbps * 1000);

        /// <summary>
        /// On failure the info argument keeps the value it had on entry. The code is returned and
        /// reported either way.
        /// </summary>
        internal PulseErrorType GetConferenceInfo(ref PulseSessionInfo info)
        {
            var code = PulseConnect.pulse_session_get_conference_info(handle, out var infoPtr);
            if (code == PulseErrorType.PULSE_SUCCESS)
            {
                // The struct is copied out before the native info is freed.
                info = infoPtr.ToStruct<PulseSessionInfo>();
                PulseConnect.pulse_session_free_conference_info(infoPtr);
            }
            return Execute(nameof(GetConferenceInfo), code);
        }

        public PulseErrorType GetServiceType(ref PulseConferenceServiceType type) =>
            Execute(nameof(GetServiceType), PulseConnect.pulse_session_get_service_type(handle, out type));

        public PulseErrorType GetChatEnabled(ref bool enabled) =>
            Execute(nameof(GetChatEnabled), PulseConnect.pulse_session_get_chat_enabled(handle, out enabled));

        /// <summary>
        /// The previous response is freed before the next query, so at most one response is held. A
        /// status read earlier points into that response, so it must be used before the next call.
        /// </summary>
        public PulseErrorType GetConferenceStatus(ref PulseConferenceControlConferenceStatus status)
        {
            lock (sync)
            {
                FreeStatusResponse();
                var code = PulseConferenceControl.pulse_conference_control_status(handle, ref statusResponse);
                // A success that returns no response leaves status as the caller passed it.
                if (code == PulseErrorType.PULSE_SUCCESS && statusResponse != 0)
                {
                    status = statusResponse.ToStruct<PulseConferenceControlConferenceStatus>();
                }
                return Execute(nameof(GetConferenceStatus), code);
            }
        }

        /// <summary>
        /// Returns null when the library gives no statistics. Otherwise the struct is copied and
        /// the native block freed before returning, so nothing is held afterwards.
        /// </summary>
        public PulseMediaStats? GetMediaStats()
        {
            var stats = PulseMediaStatistics.pulse_media_stats_get(handle, StatisticsWindowSize, true);
            if (stats == 0)
            {
                return null;
            }

            var result = stats.ToStruct<PulseMediaStats>();
            PulseMediaStatistics.pulse_media_stats_free(stats);
            return result;
        }

        /// <summary>
        /// uid stays Guid.Empty unless the query succeeds. TakeString frees the native string even
        /// if decoding throws, and Guid.Parse throws a FormatException on text that is not a GUID.
        /// </summary>
        public PulseErrorType GetConferenceParticipant(out Guid uid)
        {
            uid = Guid.Empty;
            // The id is looked up for the main room only.
            var code = PulseConnect.pulse_session_get_participant_uuid(handle, PulseDefaults.MainRoomId, out var uuid);
            if (code == PulseErrorType.PULSE_SUCCESS)
            {
                uid = Guid.Parse(TakeString(uuid, PulseConnect.pulse_session_free_participant_uuid));
            }
            return Execute(nameof(GetConferenceParticipant), code);
        }

        internal PulseErrorType GetConferenceRole(out PulseConferenceRole role) =>
            Execute(nameof(GetConferenceRole), PulseConnect.pulse_session_get_role(handle, out role));

        #endregion

        #region --- Conference control ------------------------------------------------------------

        /// <summary>
        /// SelfUuid runs before this Execute and queries the local participant each time. Its own
        /// Execute reports GetConferenceParticipant to ActionExecuted first, and if that query
        /// fails, null is sent as the participant id.
        /// </summary>
        public PulseErrorType SwitchBuzz(bool raised) =>
            Execute(nameof(SwitchBuzz), raised
                ? PulseParticipantControl.pulse_participant_control_buzz(handle, SelfUuid())
                : PulseParticipantControl.pulse_participant_control_clearbuzz(handle, SelfUuid()), ("raised", raised));

        public PulseErrorType SwitchLock(bool locked) =>
            Execute(nameof(SwitchLock), locked
                ? PulseConferenceControl.pulse_conference_control_lock(handle)
                : PulseConferenceControl.pulse_conference_control_unlock(handle), ("locked", locked));

        /// <summary>
        /// A null uid sends the message to every participant.
        /// </summary>
        public PulseErrorType SendMessage(string message, Guid? uid)
        {
            // The message always goes as plain text. A null uid turns into a null recipient string
            // for the native call.
            var request = new PulseMessageRequest { content_type = PulseConferenceMessageContentType.PULSE_CONFERENCE_PAYLOAD_TEXT_PLAIN, payload = message };
            return Execute(nameof(SendMessage), PulseConnect.pulse_send_message(handle, uid?.ToString(), request), ("uid", uid));
        }

        /// <summary>
        /// participants is an empty list unless the query returns a response. The response is freed
        /// in finally even when converting an entry throws.
        /// </summary>
        public PulseErrorType GetParticipants(out List<ConferenceParticipant> participants)
        {
            participants = [];
            nint response = 0;
            var code = PulseConferenceControl.pulse_conference_control_participants(handle, ref response);
            if (code == PulseErrorType.PULSE_SUCCESS && response != 0)
            {
                try
                {
                    participants = ToParticipants(response.ToStruct<PulseConferenceEventParticipantList>());
                }
                finally
                {
                    PulseConferenceControl.pulse_conference_control_free_participant_list(response);
                }
            }
            return Execute(nameof(GetParticipants), code);
        }

        /// <summary>
        /// The config is passed by reference, but only its order field is reported.
        /// </summary>
        public PulseErrorType SortParticipants(PulseParticipantListSortingConfig config) =>
            Execute(nameof(SortParticipants), PulseOptions.pulse_options_set_participant_list_sorting(handle, ref config), ("order", config.order));

        public PulseErrorType UnlockParticipant(Guid uid) =>
            Execute(nameof(UnlockParticipant), PulseParticipantControl.pulse_participant_control_unlock(handle, uid.ToString()), ("uid", uid));

        public PulseErrorType DisconnectParticipants() =>
            Execute(nameof(DisconnectParticipants), PulseConferenceControl.pulse_conference_control_disconnect(handle));

        public PulseErrorType DisconnectParticipant(Guid uid) =>
            Execute(nameof(DisconnectParticipant), PulseParticipantControl.pulse_participant_control_disconnect(handle, uid.ToString()), ("uid", uid));

        public PulseErrorType MuteGuests(bool mute) =>
            Execute(nameof(MuteGuests), mute
                ? PulseConferenceControl.pulse_conference_control_mute_guests(handle)
                : PulseConferenceControl.pulse_conference_control_unmute_guests(handle), ("mute", mute));

        public PulseErrorType MuteParticipantAudio(Guid uid, bool mute) =>
            Execute(nameof(MuteParticipantAudio), PulseParticipantControl.pulse_participant_control_remote_audio_mute(handle, uid.ToString(), mute), ("uid", uid), ("mute", mute));

        public PulseErrorType MuteParticipantVideo(Guid uid, bool mute) =>
            Execute(nameof(MuteParticipantVideo), PulseParticipantControl.pulse_participant_control_remote_video_mute(handle, uid.ToString(), mute), ("uid", uid), ("mute", mute));

        public PulseErrorType SetGuestsCanUnmute(bool allow) =>
            Execute(nameof(SetGuestsCanUnmute), PulseConferenceControl.pulse_conference_control_set_guests_can_unmute(handle, allow), ("allow", allow));

        public PulseErrorType ClearBuzzParticipant(Guid uid) =>
            Execute(nameof(ClearBuzzParticipant), PulseParticipantControl.pulse_participant_control_clearbuzz(handle, uid.ToString()), ("uid", uid));

        public PulseErrorType SpotlightParticipant(Guid uid, bool spotlight) =>
            Execute(nameof(SpotlightParticipant), spotlight
                ? PulseParticipantControl.pulse_participant_control_spotlight_on(handle, uid.ToString())
                : PulseParticipantControl.pulse_participant_control_spotlight_off(handle, uid.ToString()), ("uid", uid), ("spotlight", spotlight));

        internal PulseErrorType ChangeParticipantRole(Guid uid, PulseConferenceRole role) =>
            Execute(nameof(ChangeParticipantRole), PulseParticipantControl.pulse_participant_control_role(handle, uid.ToString(), role), ("uid", uid), ("role", role));

        /// <summary>
        /// A null uid sends the digits to every participant (and must be null for a gateway).
        /// </summary>
        public PulseErrorType SendDtmfToParticipant(string digits, Guid? uid) =>
            Execute(nameof(SendDtmfToParticipant), PulseParticipantControl.pulse_participant_control_dtmf(handle, uid?.ToString(), digits), ("uid", uid));

        /// <summary>
        /// Like SwitchBuzz, this targets the local participant through a fresh SelfUuid query.
        /// </summary>
        public PulseErrorType SetPresentationInMix(bool presentationInMix) =>
            Execute(nameof(SetPresentationInMix), PulseParticipantControl.pulse_participant_control_presentation_in_mix(handle, SelfUuid(), presentationInMix), ("presentationInMix", presentationInMix));

        /// <summary>
        /// The library derives the ratio from the size, so 1920 by 1080 is sent as those two
        /// numbers.
        /// </summary>
        public PulseErrorType SetAspectRatio(uint width, uint height) =>
            Execute(nameof(SetAspectRatio), PulseParticipantControl.pulse_participant_control_preferred_aspect_ratio_from_size(handle, SelfUuid(), width, height), ("width", width), ("height", height));

        internal PulseErrorType SetMainRotation(PulseMediaRotation rotation) =>
            Execute(nameof(SetMainRotation), PulseConnect.pulse_media_input_main_set_rotation(handle, rotation), ("rotation", rotation));

        internal PulseErrorType SetPresentationRotation(PulseMediaRotation rotation) =>
            Execute(nameof(SetPresentationRotation), PulseConnect.pulse_media_input_presentation_set_rotation(handle, rotation), ("rotation", rotation));

        public PulseErrorType GetLayoutSvgs(out List<ConferenceLayoutSvg> layouts)
        {
            layouts = [];
            nint response = 0;
            // layouts stays empty unless a response comes back. The response is freed in finally
            // whether or not building the list succeeds.
            var code = PulseConferenceControl.pulse_conference_control_layout_svgs(handle, ref response);
            if (code == PulseErrorType.PULSE_SUCCESS && response != 0)
            {
                try
                {
                    var svgs = response.ToStruct<PulseConferenceControlLayoutSvgsResponse>();
                    layouts = svgs.list.ToStructs<PulseConferenceControlLayoutSvgEntry>((int)svgs.list_size, byRef: false)
                        .Select(l => new ConferenceLayoutSvg(l))
                        .ToList();
                }
                finally
                {
                    PulseConferenceControl.pulse_conference_control_free_layout_svgs_response(response);
                }
            }
            return Execute(nameof(GetLayoutSvgs), code);
        }

        internal PulseErrorType TransformLayout(PulseConferenceControlTransformLayoutRequest request) =>
            Execute(nameof(TransformLayout), PulseConferenceControl.pulse_conference_control_transform_layout(handle, request), ("layout", request.layout));

        #endregion

        #region --- Data sessions and video handles -----------------------------------------------

        /// <summary>
        /// Connects a video data session configured from the caps; the config is kept until the
        /// session is destroyed.
        /// </summary>
        public PulseErrorType CreateDataSession(PulseMediaContent content, PulseMediaDirection direction, string caps)
        {
            // Only the video-from-caps session type is configured, so every data session created
            // here carries video.
            const PulseDataSessionTypeMask mask = PulseDataSessionTypeMask.PULSE_DATA_SESSION_VIDEO_FROM_CAPS;
            var config = PulseDataSession.pulse_data_session_config_new(mask);
            // A caps string the library rejects frees the new config and throws before anything
            // connects.
            if (PulseDataSession.pulse_data_session_config_video_from_caps(config, caps) != PulseErrorType.PULSE_SUCCESS)
            {
                PulseDataSession.pulse_data_session_config_free(config);
                throw new PulseDataSessionConfigException(mask, caps);
            }

            // The direction picks between the input and output connect calls; any direction other
            // than input connects an output.
            var code = direction == PulseMediaDirection.PULSE_MEDIA_INPUT
                ? PulseDataSession.pulse_data_session_connect_input(handle, config, content)
                : PulseDataSession.pulse_data_session_connect_output(handle, config, content);
            // On success the config is kept in the map until DestroyDataSession or Dispose frees
            // it; on failure it is freed at once.
            lock (sync)
            {
                if (code == PulseErrorType.PULSE_SUCCESS)
                {
                    dataSessionConfigs[(content, direction)] = config;
                }
                else
                {
                    PulseDataSession.pulse_data_session_config_free(config);
                }
            }
            return Execute(nameof(CreateDataSession), code, ("content", content), ("direction", direction), ("caps", caps));
        }

        public PulseErrorType DestroyDataSession(PulseMediaContent content, PulseMediaDirection direction)
        {
            // The session is disconnected first, and the stored config is freed even when the
            // disconnect fails. A pair with no stored config frees nothing.
            var code = PulseDataSession.pulse_data_session_disconnect(handle, PulseMediaType.PULSE_MEDIA_VIDEO, direction, content);
            lock (sync)
            {
                if (dataSessionConfigs.Remove((content, direction), out var config))
                {
                    PulseDataSession.pulse_data_session_config_free(config);
                }
            }
            return Execute(nameof(DestroyDataSession), code, ("content", content), ("direction", direction));
        }

        public PulseErrorType SwitchParticipantFloor(bool take) =>
            Execute(nameof(SwitchParticipantFloor), take
                ? PulseParticipantControl.pulse_participant_control_take_floor(handle, SelfUuid())
                : PulseParticipantControl.pulse_participant_control_release_floor(handle, SelfUuid()), ("take", take));

        /// <summary>
        /// The fixed statement pins frame.Data only until the push returns; the native frame
        /// carries the pinned address and the array's length.
        /// </summary>
        public unsafe PulseErrorType WriteFrame(VideoFrame frame, PulseMediaContent content)
        {
            fixed (byte* data = frame.Data)
            {
                var nativeFrame = new PulseDataSessionFrame { video = new PulseDataSessionFrameData { data = (nint)data, data_size = frame.Data.Length } };
                return Execute(nameof(WriteFrame), PulseDataSession.pulse_data_session_push_frame(handle, nativeFrame, content), ("content", content), ("size", frame.Data.Length));
            }
        }

        /// <summary>
        /// Pulls one video frame, or returns null when none came within the timeout.
        /// </summary>
        public VideoFrame? ReadFrame(PulseMediaContent content)
        {
            // Any code other than success, including a pull with no frame in time, returns null,
            // and no native frame data exists to free.
            if (PulseDataSession.pulse_data_session_pull_frame_data(handle, PulseMediaType.PULSE_MEDIA_VIDEO, out var frameData, content, FramePullTimeoutMs) != PulseErrorType.PULSE_SUCCESS)
            {
                return null;
            }

            try
            {
                // A frame whose resolution cannot be read throws, and the finally still frees the
                // native frame data.
                if (!PulseDataSession.pulse_frame_data_get_resolution(frameData, out var width, out var height))
                {
                    throw new PulseFrameException(PulseMediaType.PULSE_MEDIA_VIDEO, content);
                }
                var data = frameData.ToStruct<PulseDataSessionFrameData>();
                // The managed VideoFrame is built before the finally frees the native frame data.
                return new VideoFrame(data.data.ToBytes(data.data_size), new FrameResolution(width, height));
            }
            finally
            {
                PulseDataSession.pulse_data_session_frame_data_free(frameData);
            }
        }

        /// <summary>
        /// Not passed through Execute, so it is not reported to ActionExecuted. The returned handle
        /// is released with ReleaseVideoHandle.
        /// </summary>
        public nint CreateVideoHandle(PulseMediaContent content, int width, int height, ulong color) =>
            PulseDeviceSession.pulse_device_session_create_video_handle(handle, content, width, height, color);

        public PulseErrorType ResizeVideoHandle(nint videoHandle, int width, int height) =>
            Execute(nameof(ResizeVideoHandle), PulseDeviceSession.pulse_device_session_resize_video_handle(handle, videoHandle, width, height), ("width", width), ("height", height));

        /// <summary>
        /// Only videoHandle reaches the library; content is used only in the ActionExecuted report.
        /// </summary>
        public PulseErrorType ReleaseVideoHandle(PulseMediaContent content, nint videoHandle) =>
            Execute(nameof(ReleaseVideoHandle), PulseDeviceSession.pulse_device_session_release_video_handle(handle, videoHandle), ("content", content));

        #endregion

        #region --- Devices -----------------------------------------------------------------------

        public void CreateDeviceSession(MediaDevice device)
        {
            // FindDevice throws when no listed device, or more than one, has this id. The device
            // is connected as main content.
            var code = PulseDeviceSession.pulse_device_session_connect_device(handle, FindDevice(device.Uid).PulseDevice, PulseMediaContent.PULSE_MEDIA_CONTENT_MAIN);
            DeviceSessionChanged(Execute(nameof(CreateDeviceSession), code, ("uid", device.Uid)), device, "connected");
        }

        public void DestroyDeviceSession(MediaDevice device)
        {
            // A video device disconnects the main video input, and any other device disconnects
            // the main audio as a whole, whichever audio device is passed.
            var code = FindDevice(device.Uid).PulseDevice.media_type == PulseMediaType.PULSE_MEDIA_VIDEO
                ? PulseDeviceSession.pulse_device_session_disconnect_main_video(handle, PulseMediaContent.PULSE_MEDIA_CONTENT_MAIN, PulseMediaDirection.PULSE_MEDIA_INPUT)
                : PulseDeviceSession.pulse_device_session_disconnect_main_audio(handle);
            DeviceSessionChanged(Execute(nameof(DestroyDeviceSession), code, ("uid", device.Uid)), device, "disconnected");
        }

        /// <summary>
        /// Only input devices can be muted: the microphone and the camera.
        /// </summary>
        public void MuteDevice(MediaDevice device, bool mute)
        {
            // Direction is checked first, so muting a speaker throws with its output direction and
            // the library is never called.
            var nativeDevice = FindDevice(device.Uid).PulseDevice;
            if (nativeDevice.media_direction != PulseMediaDirection.PULSE_MEDIA_INPUT)
            {
                throw new PulseDeviceMuteException(nativeDevice.media_direction);
            }

            var code = nativeDevice.media_type == PulseMediaType.PULSE_MEDIA_AUDIO
                ? PulseConnect.pulse_mute_audio_input(handle, mute)
                : PulseConnect.pulse_mute_video_input(handle, mute);
            // A failed mute throws with the media type, after ActionExecuted has reported the
            // code.
            if (Execute(nameof(MuteDevice), code, ("uid", device.Uid), ("mute", mute)) != PulseErrorType.PULSE_SUCCESS)
            {
                throw new PulseDeviceMuteException(nativeDevice.media_type);
            }
        }

        /// <summary>
        /// Without a process id the whole desktop audio is shared.
        /// </summary>
        public void ConnectDesktopAudio(uint? processId)
        {
            // A null processId goes to the library as 0.
            var code = PulseDeviceSession.pulse_device_session_connect_desktop_audio_input(handle, processId ?? 0);
            if (Execute(nameof(ConnectDesktopAudio), code, ("processId", processId)) != PulseErrorType.PULSE_SUCCESS)
            {
                // The exception carries the process id when one was given.
                throw processId.HasValue ? new PulseDesktopSessionException(processId.Value) : new PulseDesktopSessionException();
            }
        }

        public void DisconnectDesktopAudio() =>
            Execute(nameof(DisconnectDesktopAudio), PulseDeviceSession.pulse_device_session_disconnect_desktop_audio_input(handle));

        public void ConnectDesktopVideo(uint desktopHandle, PulseDesktopVideoType type)
        {
            // Any failure throws PulseDesktopSessionException without the handle or type.
            var code = PulseDeviceSession.pulse_device_session_connect_desktop_video_input(handle, desktopHandle, type);
            if (Execute(nameof(ConnectDesktopVideo), code, ("handle", desktopHandle), ("type", type)) != PulseErrorType.PULSE_SUCCESS)
            {
                throw new PulseDesktopSessionException();
            }
        }

        public void DisconnectDesktopVideo() =>
            Execute(nameof(DisconnectDesktopVideo), PulseDeviceSession.pulse_device_session_disconnect_desktop_video_input(handle));

        /// <summary>
        /// While listening, the library reports the levels of the devices of that direction through
        /// DeviceAudioLevelsChanged and DeviceAudioLevelChanged.
        /// </summary>
        public void ListenDeviceLevel(PulseMediaDirection direction, uint audioRange, bool listen) =>
            Execute(nameof(ListenDeviceLevel), listen
                ? PulseDevices.pulse_register_device_audio_level_callback(handle, direction, audioRange, audioLevelCallback, 0)
                : PulseDevices.pulse_deregister_device_audio_level_callback(handle, direction), ("direction", direction), ("listen", listen));

        #endregion

        #region --- Registration and directory ----------------------------------------------------

        /// <summary>
        /// Starts registering; the outcome arrives through RegistrationChanged (connected) or
        /// RegistrationAborted/RegistrationFailed.
        /// </summary>
        public PulseErrorType RequestRegister(Registration registration)
        {
            // The password is turned into plain text only to fill the request; a null password
            // stays null.
            var request = new PulseRegistrationRequest
            {
                alias = registration.Alias,
                host = registration.Host,
                username = registration.UserName,
                password = registration.Password?.ToPlainString(),
                use_sso = registration.UseSSO,
            };
            // Both callbacks are tagged Registration. OnOperationResult raises nothing for a
            // successful registration, so success shows up only through RegistrationChanged.
            return Execute(nameof(RequestRegister), PulseRegistration.pulse_register_async(handle, request, ResultConfig(OperationType.Registration), ProgressConfig(OperationType.Registration)),
                ("alias", registration.Alias), ("host", registration.Host), ("useSSO", registration.UseSSO));
        }

        /// <summary>
        /// Uses the same Registration tag, so a failed deregistration raises RegistrationFailed or
        /// RegistrationAborted.
        /// </summary>
        public PulseErrorType RequestDeregister() =>
            Execute(nameof(RequestDeregister), PulseRegistration.pulse_deregister_async(handle, ResultConfig(OperationType.Registration), ProgressConfig(OperationType.Registration)));

        public PulseErrorType QueryAlias(string query, out PulseRegistrationAlias[] aliases)
        {
            aliases = [];
            // aliases stays empty unless the query returns a list, which is freed in finally after
            // its entries are read.
            var code = PulseRegistration.pulse_registrations_query_alias(handle, query, AliasLimit, AliasLimit, out var result);
            if (code == PulseErrorType.PULSE_SUCCESS && result != 0)
            {
                try
                {
                    var list = result.ToStruct<PulseRegistrationAliasList>();
                    // list.size gives the number of entries to read from the list pointer.
                    aliases = list.list.ToStructs<PulseRegistrationAlias>(list.size, byRef: false);
                }
                finally
                {
                    PulseRegistration.pulse_registration_alias_list_free(result);
                }
            }
            return Execute(nameof(QueryAlias), code, ("query", query));
        }

        /// <summary>
        /// displayName stays null on failure or when the library returns no string; otherwise
        /// TakeString decodes it and frees the native copy.
        /// </summary>
        public PulseErrorType QueryDisplayName(out string? displayName)
        {
            displayName = null;
            var code = PulseRegistration.pulse_registrations_get_display_name(handle, out var name);
            if (code == PulseErrorType.PULSE_SUCCESS && name != 0)
            {
                displayName = TakeString(name, PulseRegistration.pulse_registrations_display_name_free);
            }
            return Execute(nameof(QueryDisplayName), code);
        }

        /// <summary>
        /// Follows the same pattern as QueryDisplayName, with the connected server's own free
        /// function.
        /// </summary>
        public PulseErrorType QueryConnectedServer(out string? server)
        {
            server = null;
            var code = PulseRegistration.pulse_registrations_get_connected_server(handle, out var connected);
            if (code == PulseErrorType.PULSE_SUCCESS && connected != 0)
            {
                server = TakeString(connected, PulseRegistration.pulse_registrations_connected_server_free);
            }
            return Execute(nameof(QueryConnectedServer), code);
        }

        #endregion

        /// <summary>
        /// Several facades share this client and each disposes it, so only the first call frees
        /// the native client.
        /// </summary>
        public void Dispose()
        {
            // The lock keeps a second Dispose, or a concurrent device refresh or status query,
            // from working on memory that is being freed.
            lock (sync)
            {
                if (handle == 0)
                {
                    return;
                }

                // Every allocation that depends on the client is released before pulse_free
                // releases the client itself.
                foreach (var config in dataSessionConfigs.Values)
                {
                    PulseDataSession.pulse_data_session_config_free(config);
                }
                dataSessionConfigs.Clear();
                FreeStatusResponse();
                FreeDevices(mediaDevices);
                mediaDevices = null;

                PulseConnect.pulse_free(handle);
                // Zero marks the client as disposed, so later Dispose calls return at the check
                // above.
                handle = 0;
            }
            GC.SuppressFinalize(this);
        }

        #region --- Native callbacks --------------------------------------------------------------

        /// <summary>
        /// ResultConfig stored the OperationType in userContext, and ToEnum reads it back to choose
        /// the events to raise. The message is null on success.
        /// </summary>
        private void OnOperationResult(PulseErrorType error, nint userContext) => Guard(() =>
        {
            var message = error == PulseErrorType.PULSE_SUCCESS ? null : error.ToErrorString();
            switch (userContext.ToEnum<OperationType>())
            {
                case OperationType.Connection:
                    // The pending incoming call is taken and cleared for any connection result. A
                    // second result therefore finds null, and the atomic exchange keeps two
                    // results from both taking it.
                    var call = Interlocked.Exchange(ref incomingCall, null);
                    // Success raises CallEstablished only for an accepted incoming call; an
                    // outgoing connect reports nothing here. Errors map to aborted, rejected or
                    // failed-to-acknowledge in that order, and any other code goes to
                    // ConnectionFailed with the code and message.
                    if (error == PulseErrorType.PULSE_SUCCESS)
                    {
                        if (call is not null)
                        {
                            // Wait blocks the library's thread until the handlers' task completes.
                            Wait(CallEstablished?.Invoke(new CallEstablishedEventArgs(call)));
                        }
                    }
                    else if (error == PulseErrorType.PULSE_ERROR_PROCESS_ABORTED)
                        ConnectionAborted?.Invoke(new ConnectionAbortedEventArgs(message));
                    else if (error == PulseErrorType.PULSE_ERROR_CALL_REJECTED)
                        ConnectionRejected?.Invoke(new ConnectionRejectedEventArgs(message));
                    else if (error == PulseErrorType.PULSE_ERROR_FAILED_TO_ACKNOWLEDGE_CALL)
                        ConnectionUnacknowledged?.Invoke(new ConnectionUnacknowledgedEventArgs(message));
                    else
                        ConnectionFailed?.Invoke(new ConnectionFailedEventArgs(error, message));
                    break;
                case OperationType.Registration:
                    // Success raises nothing here; an abort and any other error get separate
                    // events.
                    if (error == PulseErrorType.PULSE_ERROR_PROCESS_ABORTED)
                        RegistrationAborted?.Invoke(new RegistrationAbortedEventArgs(message));
                    else if (error != PulseErrorType.PULSE_SUCCESS)
                        RegistrationFailed?.Invoke(new RegistrationFailedEventArgs(error, message));
                    break;
                default:
                    // Operations tagged with neither Connection nor Registration only report
                    // failures.
                    if (error != PulseErrorType.PULSE_SUCCESS)
                        OperationFailed?.Invoke(new OperationFailedEventArgs(error, message));
                    break;
            }
        });

        private void OnOperationProgress(nint progressInfo, nint userContext) => Guard(() =>
        {
            var progress = progressInfo.ToStruct<PulseOperationProgressInfo>();
            // Only the Registration tag goes to RegistrationProgressed; every other tag is treated
            // as connection progress.
            if (userContext.ToEnum<OperationType>() == OperationType.Registration)
                RegistrationProgressed?.Invoke(new RegistrationProgressedEventArgs(progress.progress, progress.desc));
            else
                ConnectionProgressed?.Invoke(new ConnectionProgressedEventArgs(progress.progress, progress.desc));
        });

        /// <summary>
        /// With no subscriber, or if the handler throws, the library receives false.
        /// </summary>
        private bool OnVersion(ulong major, ulong minor, nint userContext) =>
            Guard(() => Version?.Invoke(new VersionEventArgs(new InfinityVersion(major, minor))) ?? false, false);

        /// <summary>
        /// The native status and service type are converted into the library-independent connection
        /// state and type.
        /// </summary>
        private void OnConferenceState(PulseConferenceStatusInfo info, nint userContext) =>
            Guard(() => ConnectionChanged?.Invoke(new ConnectionChangedEventArgs(info.status.ToConnectionState(), info.current_service_type.ToConnectionType())));

        /// <summary>
        /// With no subscriber the awaited result is false, so the downgrade is refused; an
        /// exception also answers false.
        /// </summary>
        private bool OnTlsDegradeApproval(string host, string reason, nint userContext) =>
            Guard(() => Wait(TlsApprovalRequested?.Invoke(new TlsApprovalRequestedEventArgs(host, reason))), false);

        /// <summary>
        /// An aborted prompt refuses the connection; a declined one joins without a PIN.
        /// </summary>
        private bool OnPinCodeRequest(short guestPinRequired, PulseSetPinCode setPinCode, nint userContext) => Guard(() =>
        {
            // With no subscriber the response is null, and the callback returns false without
            // calling setPinCode.
            var response = Wait(PinCodeRequested?.Invoke(new PinCodeRequestedEventArgs(guestPinRequired != 0)));
            // Abort true returns false without touching setPinCode. Accept false sends an empty
            // string, and Accept true sends PinCode. The callback returns whatever setPinCode.func
            // returns.
            return response is { Abort: false } && setPinCode.func(setPinCode.user_context, response.Accept ? response.PinCode : string.Empty);
        }, false);

        /// <summary>
        /// Returns the index of the chosen provider, or -1 when none is chosen.
        /// </summary>
        private int OnSsoProviderSelection(ref PulseSSOProviderList list, nint userContext)
        {
            // Lambdas cannot capture a ref parameter, so the list is copied to a local first.
            var providers = list;
            return Guard(() =>
            {
                // Only the provider names are passed on, and the returned index refers to this
                // same order.
                var names = providers.providers.ToStructs<PulseSSOProvider>(providers.num, byRef: false).Select(p => p.name).ToList();
                // A single provider asks a yes-or-no question instead of a choice from a list.
                if (names.Count == 1)
                {
                    // A reconnect chooses the Reselected event only for registration; a conference
                    // ignores is_reconnect. An unknown request type throws, and Guard turns that
                    // into -1.
                    var single = (providers.request_type, providers.is_reconnect) switch
                    {
                        (PulseSSORequestType.PULSE_SSO_REQUEST_REGISTRATION, false) => SsoRegistrationProviderSelected,
                        (PulseSSORequestType.PULSE_SSO_REQUEST_REGISTRATION, true) => SsoRegistrationProviderReselected,
                        (PulseSSORequestType.PULSE_SSO_REQUEST_CONFERENCE, _) => SsoConferenceProviderSelected,
                        _ => throw new SsoRequestTypeNotImplementedException(providers.request_type),
                    };
                    // Approval answers index 0, the only provider; refusal or no subscriber
                    // answers -1.
                    return Wait(single?.Invoke(new SsoProviderSelectedEventArgs(names[0]))) ? 0 : -1;
                }

                var many = (providers.request_type, providers.is_reconnect) switch
                {
                    (PulseSSORequestType.PULSE_SSO_REQUEST_REGISTRATION, false) => SsoRegistrationProvidersSelected,
                    (PulseSSORequestType.PULSE_SSO_REQUEST_REGISTRATION, true) => SsoRegistrationProvidersReselected,
                    (PulseSSORequestType.PULSE_SSO_REQUEST_CONFERENCE, _) => SsoConferenceProvidersSelected,
                    _ => throw new SsoRequestTypeNotImplementedException(providers.request_type),
                };
                // The handler returns a provider name. With names A and B, returning B answers 1.
                // A name not in the list or a null answer gives -1, and an empty provider list
                // also takes this path.
                var chosen = Wait(many?.Invoke(new SsoProvidersSelectedEventArgs(names)));
                return chosen is null ? -1 : names.IndexOf(chosen);
            }, -1);
        }

        private bool OnSsoProviderRequest(PulseSSOProviderRequest request, PulseSSOProviderSetToken setToken, nint userContext) => Guard(() =>
        {
            // An invalid URL makes the Uri constructor throw, and Guard then answers false.
            var token = Wait(SSOTokenRequest?.Invoke(new SsoTokenRequestEventArgs(new Uri(request.url), request.is_reconnect)));
            // A null or empty token returns false without calling setToken.
            return !string.IsNullOrEmpty(token) && setToken.func(setToken.context, token);
        }, false);

        /// <summary>
        /// Writes the value, NUL-terminated when it fits, into the library's buffer; 0 on success,
        /// -1 when there is no value.
        /// </summary>
        private int OnStorageGet(string key, nint buffer, int bufferLength, nint userContext) => Guard(() =>
        {
            // A null value, or no subscriber, answers -1 without writing to the buffer.
            var value = Wait(StorageValueGet?.Invoke(new StorageValueGetEventArgs(key)));
            if (value is null)
            {
                return -1;
            }
            // The secure value is turned into plain text only to copy it into the native buffer.
            buffer.SafeCopy(value.ToPlainString() + '\0', bufferLength);
            return 0;
        }, -1);

        /// <summary>
        /// The value is wrapped in a SecureString before it reaches handlers. The library gets 0
        /// when the handler returns true, and -1 otherwise or with no subscriber.
        /// </summary>
        private int OnStorageSet(string key, string value, nint userContext) =>
            Guard(() => Wait(StorageValueSet?.Invoke(new StorageValueSetEventArgs(key, value.ToSecureString()))) ? 0 : -1, -1);

        /// <summary>
        /// With no subscriber, unmuting is refused.
        /// </summary>
        private bool OnAudioUnmuteApproval(nint userContext) =>
            Guard(() => Wait(AudioUnmuteApprovalRequested?.Invoke(new AudioUnmuteApprovalRequestedEventArgs())), false);

        private void OnAudioMuteStateChanged(bool clientMuted, bool serverMuted, nint userContext) =>
            Guard(() => AudioMuteStateChanged?.Invoke(new AudioMuteStateChangedEventArgs(clientMuted, serverMuted)));

        /// <summary>
        /// next_reconnect_secs is passed on with the converted registration state.
        /// </summary>
        private void OnRegistrationState(PulseRegistrationStatusInfo info, nint userContext) =>
            Guard(() => RegistrationChanged?.Invoke(new RegistrationChangedEventArgs(info.status.ToConnectionState(), info.next_reconnect_secs)));

        /// <summary>
        /// Accepting hands the library the callbacks that report the connection of the call; the
        /// call is established when that connection succeeds.
        /// </summary>
        private bool OnCallIncoming(PulseRegistrationsEventIncoming @event, nint userContext,
            ref PulseAsyncOperationResultCallbackConfig resultCallbackConfig, ref PulseOperationProgressCallbackConfig progressCallbackConfig)
        {
            // The call is built before Guard so the same object reaches every event and is kept
            // for CallEstablished.
            var call = new IncomingCall(@event.incoming_call_id, @event.timestamp, @event.conference_alias, @event.local_alias, @event.remote_alias, @event.remote_display_name, @event.source_type);
            var accepted = Guard(() =>
            {
                // true accepts, false declines and null leaves the call to CallMissed.
                var answer = Wait(CallIncoming?.Invoke(new CallIncomingEventArgs(call)));
                // Accepting needs both answers. If CallIncoming answers true but CallAccepted
                // returns false, the answer still has a value, so CallDeclined is raised and the
                // library receives false.
                if (answer == true && Wait(CallAccepted?.Invoke(new CallAcceptedEventArgs(call))))
                {
                    return true;
                }
                // No answer means the call was missed, which CallMissed reports.
                if (answer.HasValue)
                {
                    Wait(CallDeclined?.Invoke(new CallDeclinedEventArgs(call)));
                }
                return false;
            }, false);

            if (accepted)
            {
                // Stored before the configs are handed back, so the connection result the library
                // later reports through them finds this call in OnOperationResult.
                incomingCall = call;
                // The ref configs are written only when the call is accepted; otherwise they keep
                // what the library passed in.
                resultCallbackConfig = ResultConfig(OperationType.Connection);
                progressCallbackConfig = ProgressConfig(OperationType.Connection);
            }
            return accepted;
        }

        /// <summary>
        /// A cancelled call is rebuilt from the cancellation's own fields and reported as missed.
        /// </summary>
        private void OnCallCancelled(PulseRegistrationsEventIncomingCancelled @event, nint userContext) => Guard(() =>
            Wait(CallMissed?.Invoke(new CallMissedEventArgs(new IncomingCall(@event.incoming_call_id, @event.timestamp, @event.conference_alias, @event.local_alias, @event.remote_alias, @event.remote_display_name, @event.source_type)))));

        /// <summary>
        /// Guid.Parse throws on an id that is not a GUID, and Guard then logs the failure without
        /// raising the event.
        /// </summary>
        private void OnMessageReceived(uint roomId, PulseConferenceEventMessageReceived @event, nint userContext) =>
            Guard(() => MessageReceived?.Invoke(new MessageReceivedEventArgs(Guid.Parse(@event.uuid), @event.origin, @event.payload, @event.type, @event.direct)));

        private void OnConferenceUpdate(uint roomId, ref PulseConferenceControlConferenceStatus @event, nint userContext)
        {
            // The ref struct is copied to a local because the lambda cannot capture it.
            var status = @event;
            Guard(() => ConferenceUpdated?.Invoke(new ConferenceUpdatedEventArgs(new ConferenceStatus(status))));
        }

        /// <summary>
        /// Raises the whole list, then the local participant's own entry when the list holds it.
        /// </summary>
        private void OnParticipantListUpdated(uint roomId, ref PulseConferenceEventParticipantList list, nint userContext)
        {
            // The list is copied to a local because the lambda cannot capture a ref parameter.
            var nativeList = list;
            Guard(() =>
            {
                var participants = ToParticipants(nativeList);
                Wait(ParticipantsUpdated?.Invoke(new ParticipantsUpdatedEventArgs(participants)));
                // The first entry marked local is treated as this client's own participant.
                var self = participants.FirstOrDefault(p => p.IsLocal);
                if (self is not null)
                {
                    Wait(ParticipantRefreshed?.Invoke(new ParticipantRefreshedEventArgs(self)));
                }
            });
        }

        private void OnParticipantCreate(uint roomId, ref PulseConferenceEventParticipant @event, nint userContext)
        {
            // Only the id is copied out of the ref struct for the lambda.
            var uuid = @event.uuid;
            Guard(() => Wait(ParticipantCreated?.Invoke(new ParticipantCreatedEventArgs(Guid.Parse(uuid)))));
        }

        private void OnParticipantDelete(uint roomId, ref PulseConferenceEventParticipant @event, nint userContext)
        {
            var uuid = @event.uuid;
            Guard(() => Wait(ParticipantDeleted?.Invoke(new ParticipantDeletedEventArgs(Guid.Parse(uuid)))));
        }

        private void OnRemoteDisconnect(string reason, nint userContext) =>
            Guard(() => RemoteDisconnected?.Invoke(new RemoteDisconnectedEventArgs(reason)));

        private void OnPresentationStart(uint roomId, PulseConferenceEventPresentationStart @event, nint userContext) =>
            Guard(() => PresentationStarted?.Invoke(new PresentationStartedEventArgs(@event.presenter_name)));

        private void OnPresentationStop(uint roomId, nint userContext) =>
            Guard(() => PresentationStopped?.Invoke(new PresentationStoppedEventArgs()));

        private void OnLayout(uint roomId, PulseConferenceEventLayout @event, nint userContext) =>
            Guard(() => LayoutUpdated?.Invoke(new LayoutUpdatedEventArgs(new ConferenceLayout(@event))));

        private void OnStage(uint roomId, PulseConferenceEventStage @event, nint userContext) => Guard(() =>
        {
            // speakers_num sets how many stage entries are read, and an empty stage raises an
            // empty list.
            var speakers = @event.speakers.ToStructs<PulseConferenceEventStageSpeaker>((int)@event.speakers_num, byRef: false)
                .Select(s => new SpeakerParticipant(s))
                .ToList();
            Wait(SpeakerParticipantsUpdated?.Invoke(new SpeakerParticipantsUpdatedEventArgs(speakers)));
        });

        /// <summary>
        /// The transfer waits until the application has handled the event.
        /// </summary>
        private void OnRoomPreTransfer(uint roomId, string breakoutRoomName, nint userContext) =>
            Guard(() => Wait(RoomPreTransferred?.Invoke(new RoomPreTransferredEventArgs(breakoutRoomName))));

        private void OnRoomPostTransfer(uint roomId, nint userContext) =>
            Guard(() => RoomPostTransferred?.Invoke(new RoomPostTransferredEventArgs()));

        /// <summary>
        /// The media type is ignored: every kind of device is reread, then DevicesUpdated is raised
        /// after the lock is released.
        /// </summary>
        private void OnDeviceListChanged(PulseMediaType mediaType, nint userContext) => Guard(() =>
        {
            lock (sync)
            {
                RefreshDevices();
            }
            DevicesUpdated?.Invoke(new DevicesUpdatedEventArgs());
        });

        private void OnDeviceError(nint userContext, uint deviceId, PulseErrorType deviceError) =>
            Guard(() => DeviceError?.Invoke(new DeviceErrorEventArgs(deviceId, deviceError)));

        /// <summary>
        /// The levels arrive as a contiguous array; the last one is also raised on its own.
        /// </summary>
        private void OnAudioLevels(nint userContext, PulseAudioLevelMetasList list) => Guard(() =>
        {
            // len sets how many level entries are read from metas.
            var levels = list.metas.ToStructs<PulseAudioLevelMeta>((int)list.len, byRef: false)
                .Select(m => new AudioActivity(m.voice_activity, m.level))
                .ToList();
            DeviceAudioLevelsChanged?.Invoke(new DeviceAudioLevelsChangedEventArgs(levels));
            // An empty report raises only the list event.
            if (levels.Count > 0)
            {
                DeviceAudioLevelChanged?.Invoke(new DeviceAudioLevelChangedEventArgs(levels[^1]));
            }
        });

        /// <summary>
        /// Called once per device during pulse_device_iterator_foreach; the context is the pinned
        /// list being filled.
        /// </summary>
        private void OnDeviceListed(PulseDevice device, nint userContext) => Guard(() =>
            Pinned<List<PulseMediaDevice>>.From(userContext).Value.Add(new PulseMediaDevice(PulseDevices.pulse_device_copy(device), device)));

        #endregion

        #region --- Helpers -----------------------------------------------------------------------

        /// <summary>
        /// The same resultCallback instance is used for every request; only the operation tag in
        /// user_context differs, so OnOperationResult can tell connection from registration.
        /// </summary>
        private PulseAsyncOperationResultCallbackConfig ResultConfig(OperationType operation) =>
            new() { func = resultCallback, user_context = operation.ToPtr() };

        private PulseOperationProgressCallbackConfig ProgressConfig(OperationType operation) =>
            new() { func = progressCallback, user_context = operation.ToPtr() };

        /// <summary>
        /// Keeps a delegate handed to native code alive for the client's life.
        /// </summary>
        private T Keep<T>(T callback) where T : Delegate
        {
            // Returns its argument, so a registration can wrap a new delegate inline.
            callbacks.Add(callback);
            return callback;
        }

        /// <summary>
        /// The factory receives the callback's name, for example "PIN code request", and builds the
        /// exception that is thrown.
        /// </summary>
        private static void Option(PulseErrorType code, string name, Func<string, Exception> error)
        {
            if (code != PulseErrorType.PULSE_SUCCESS)
            {
                throw error(name);
            }
        }

        /// <summary>
        /// Reports the call to ActionExecuted and hands its result back.
        /// </summary>
        private PulseErrorType Execute(string action, PulseErrorType result, params (string Name, object? Value)[] arguments)
        {
            // Raised on the caller's thread for successes and failures alike. Null values are
            // stored as given, and two arguments with the same name would make ToDictionary throw.
            ActionExecuted?.Invoke(new ActionExecutedEventArgs(action, arguments.ToDictionary(a => a.Name, a => a.Value!), result));
            return result;
        }

        /// <summary>
        /// An exception must not cross back into native code, so callback failures are logged.
        /// </summary>
        private void Guard(Action callback, [CallerMemberName] string name = "")
        {
            // Wraps the action into the generic form with a dummy result. The callback's member
            // name is passed through, so the log names, for example, OnVersion.
            Guard(() => { callback(); return true; }, false, name);
        }

        private T Guard<T>(Func<T> callback, T fallback, [CallerMemberName] string name = "")
        {
            try
            {
                return callback();
            }
            catch (Exception e)
            {
                // The fallback then goes back to the library, for example false for a prompt or -1
                // for a storage read.
                logger.Error(e, "Pulse callback {0} failed", name);
                return fallback;
            }
        }

        /// <summary>
        /// A null task, meaning no subscriber, gives the default: false for bool, null for bool? or
        /// string. GetResult blocks the native thread and rethrows a handler's exception unwrapped
        /// into Guard.
        /// </summary>
        private static T? Wait<T>(Task<T>? task) => task is null ? default : task.GetAwaiter().GetResult();

        private static void Wait(Task? task) => task?.GetAwaiter().GetResult();

        /// <summary>
        /// Reads a UTF-8 string the library handed out and releases it with its free partner.
        /// </summary>
        private static string TakeString(nint value, Action<nint> free)
        {
            // The free function runs even when decoding throws.
            try
            {
                return value.ToString(Encoding.UTF8);
            }
            finally
            {
                free(value);
            }
        }

        /// <summary>
        /// Queried anew on every call and null when the query fails.
        /// </summary>
        private string? SelfUuid() => GetConferenceParticipant(out var uid) == PulseErrorType.PULSE_SUCCESS ? uid.ToString() : null;

        /// <summary>
        /// participant_list_size sets how many entries are read; each becomes a
        /// ConferenceParticipant.
        /// </summary>
        private static List<ConferenceParticipant> ToParticipants(PulseConferenceEventParticipantList list) =>
            list.participant_list.ToStructs<PulseConferenceControlParticipantEntry>((int)list.participant_list_size)
                .Select(p => new ConferenceParticipant(p))
                .ToList();

        /// <summary>
        /// Single throws when no listed device, or more than one, has this id. The search goes
        /// through MediaDevices, so it reads the lists first if they are still null.
        /// </summary>
        private PulseMediaDevice FindDevice(uint uid) => MediaDevices.Single(d => d.PulseDevice.id == uid);

        /// <summary>
        /// Throws with the library's code when the session change failed; otherwise reads again
        /// which devices are connected, since disconnecting the main audio ends input and output.
        /// </summary>
        private void DeviceSessionChanged(PulseErrorType code, MediaDevice device, string operation)
        {
            // A failed change throws with the device name, the operation word and the code.
            if (code != PulseErrorType.PULSE_SUCCESS)
            {
                throw new PulseDeviceSessionException(device.Name, operation, code);
            }
            // The connected flags are reread for the current list; if it is still null, nothing is
            // updated.
            lock (sync)
            {
                UpdateConnected(mediaDevices ?? []);
            }
        }

        /// <summary>
        /// Reads the devices of every kind and frees the copies of the previous list. Called under
        /// the lock.
        /// </summary>
        private void RefreshDevices()
        {
            // A new list is filled and only swapped in once every kind has been read, so a failure
            // leaves the previous list in place.
            var devices = new List<PulseMediaDevice>();
            // The pinned list's pointer is the user context the iterator hands to OnDeviceListed.
            using (var target = new Pinned<List<PulseMediaDevice>>(devices, false))
            {
                foreach (var (type, direction) in DeviceKinds)
                {
                    // On failure the copies gathered so far are freed before throwing, and the old
                    // list is untouched.
                    if (PulseDevices.pulse_device_iterator_new(handle, type, direction, out var iterator) != PulseErrorType.PULSE_SUCCESS)
                    {
                        FreeDevices(devices);
                        throw new PulseDeviceReadException(type, direction);
                    }
                    // OnDeviceListed adds one entry per device. The iterator is freed before the
                    // code is checked, so it is freed on failure too.
                    var code = PulseDevices.pulse_device_iterator_foreach(iterator, deviceIterator, target.Ptr);
                    PulseDevices.pulse_device_iterator_free(iterator);
                    if (code != PulseErrorType.PULSE_SUCCESS)
                    {
                        FreeDevices(devices);
                        throw new PulseDeviceReadException(type, direction);
                    }
                }
            }

            // Connection state is filled in before the swap, then the previous list's native
            // copies are freed.
            UpdateConnected(devices);
            FreeDevices(mediaDevices);
            mediaDevices = devices;
        }

        private void UpdateConnected(List<PulseMediaDevice> devices)
        {
            foreach (var device in devices)
            {
                var connected = false;
                // The flag starts false and the return code is ignored, so a failed query reports
                // the device as not connected.
                PulseDeviceSession.pulse_device_session_is_connected(handle, device.PulseDevice, PulseMediaContent.PULSE_MEDIA_CONTENT_MAIN, ref connected);
                device.IsConnected = connected;
            }
        }

        private static void FreeDevices(List<PulseMediaDevice>? devices)
        {
            // Frees each entry's native copy; a null list frees nothing.
            foreach (var device in devices ?? [])
            {
                PulseDevices.pulse_device_free(device.DevicePtr);
            }
        }

        private void FreeStatusResponse()
        {
            // Resetting to zero makes a second call do nothing.
            if (statusResponse != 0)
            {
                PulseConferenceControl.pulse_conference_control_free_status_response(statusResponse);
                statusResponse = 0;
            }
        }

        #endregion
    }
}
