/*
 * Relays events from a PulseClient and a PulseDataSession to internal events of the same names,
 * and logs around each hand-off when an environment variable turns logging on. The constructor
 * attaches one private handler per source event. Each handler passes its arguments to one of four
 * InvokeCallback helpers, which call the matching internal event and return any subscriber answer
 * to the source. The helpers optionally log before and after the call. Dispose() detaches the
 * handlers and then disposes the data session and the client. ActionExecuted has no internal
 * counterpart and is only logged.
 */
namespace Quabelix.PulseSharp.Internal
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Api.Domain;
    using Extensions;
    using Logging;

    /// <summary>
    /// Takes ownership of the client and data session it is built with. Disposing the interceptor
    /// disposes both of them, so callers must not keep using either object afterwards.
    /// </summary>
    public class PulseEventInterceptor : IDisposable
    {
        /// <summary>
        /// Read once, in the constructor. Changing the variable later has no effect on an
        /// interceptor that already exists.
        /// </summary>
        internal const string EnabledEnvironmentVariable = "PULSE_EVENT_INTERCEPTOR_ENABLED";

        /// <summary>
        /// Named "PulseEventInterceptor". Only used inside lambdas and branches guarded by
        /// isEnabled.
        /// </summary>
        private readonly ILogger logger;
        /// <summary>
        /// Source of most events. Subscribed to in the constructor, unsubscribed and disposed in
        /// Dispose(true).
        /// </summary>
        private readonly PulseClient client;
        /// <summary>
        /// Supplies only the three video frame events. It is unhooked and disposed together with
        /// the client.
        /// </summary>
        private readonly Api.PulseDataSession dataSession;
        /// <summary>
        /// Gates logging only. Subscribers of the internal events are called whether this is true
        /// or false, and their results are returned unchanged either way.
        /// </summary>
        private readonly bool isEnabled;

        /// <summary>
        /// All fields, including logger and isEnabled, are assigned before the first subscription.
        /// A handler that runs as soon as it is attached therefore finds them set.
        /// </summary>
        public PulseEventInterceptor(PulseClient client, Api.PulseDataSession dataSession, ILoggerFactory loggerFactory)
        {
            this.client = client;
            this.dataSession = dataSession;
            this.logger = loggerFactory.Create("PulseEventInterceptor");

            var enabledValue = Environment.GetEnvironmentVariable(EnabledEnvironmentVariable);
            // Comparison ignores case and accepts exactly two spellings. For example, "TRUE" or
            // "1" turn logging on, while "yes", " true" with a space, or an unset variable (null)
            // leave it off.
            this.isEnabled = string.Equals(enabledValue, "true", StringComparison.OrdinalIgnoreCase) ||
                             string.Equals(enabledValue, "1", StringComparison.OrdinalIgnoreCase);

            // Registering
            this.client.SsoRegistrationProviderSelected += this.Client_SsoRegistrationProviderSelected;
            this.client.SsoRegistrationProviderReselected += this.Client_SsoRegistrationProviderReselected;
            this.client.SsoConferenceProviderSelected += this.Client_SsoConferenceProviderSelected;
            this.client.SsoRegistrationProvidersSelected += this.Client_SsoRegistrationProvidersSelected;
            this.client.SsoRegistrationProvidersReselected += this.Client_SsoRegistrationProvidersReselected;
            this.client.SsoConferenceProvidersSelected += this.Client_SsoConferenceProvidersSelected;
            this.client.SSOTokenRequest += this.Client_SSOTokenRequest;
            this.client.TlsApprovalRequested += this.Client_TlsApprovalRequested;
            this.client.PinCodeRequested += this.Client_PinCodeRequested;
            this.client.ConnectionProgressed += this.Client_ConnectionProgressed;
            this.client.ConnectionAborted += this.Client_ConnectionAborted;
            this.client.RegistrationAborted += this.Client_RegistrationAborted;
            this.client.ConnectionFailed += this.Client_ConnectionFailed;
            this.client.RegistrationFailed += this.Client_RegistrationFailed;
            this.client.OperationFailed += this.Client_OperationFailed;
            this.client.RegistrationChanged += this.Client_RegistrationChanged;
            this.client.RegistrationProgressed += this.Client_RegistrationProgressed;

            // Calling and messaging
            this.client.CallIncoming += this.Client_CallIncoming;
            this.client.CallAccepted += this.Client_CallAccepted;
            this.client.CallDeclined += this.Client_CallDeclined;
            this.client.CallEstablished += this.Client_CallEstablished;
            this.client.CallMissed += this.Client_CallMissed;
            this.client.ConnectionChanged += this.Client_ConnectionChanged;
            this.client.ConferenceUpdated += this.Client_ConferenceUpdated;
            this.client.LayoutUpdated += this.Client_LayoutUpdated;
            this.client.MessageReceived += this.Client_MessageReceived;
            this.client.RemoteDisconnected += this.Client_RemoteDisconnected;
            this.client.ConnectionRejected += this.Client_ConnectionRejected;
            this.client.ConnectionUnacknowledged += this.Client_ConnectionUnacknowledged;
            this.client.PresentationStarted += this.Client_PresentationStarted;
            this.client.PresentationStopped += this.Client_PresentationStopped;

            // Participants
            this.client.ParticipantsUpdated += this.Client_ParticipantsUpdated;
            this.client.SpeakerParticipantsUpdated += this.Client_SpeakerParticipantsUpdated;
            this.client.ParticipantRefreshed += this.Client_ParticipantRefreshed;
            this.client.ParticipantCreated += this.Client_ParticipantCreated;
            this.client.ParticipantDeleted += this.Client_ParticipantDeleted;

            // Rooms
            this.client.RoomPreTransferred += this.Client_RoomPreTransferred;
            this.client.RoomPostTransferred += this.Client_RoomPostTransferred;

            // Devices
            this.client.DeviceError += this.Client_DeviceError;
            this.client.DevicesUpdated += this.Client_DevicesUpdated;
            this.client.DeviceAudioLevelChanged += this.Client_DeviceAudioLevelChanged;
            this.client.DeviceAudioLevelsChanged += this.Client_DeviceAudioLevelsChanged;

            // Audio and video
            this.client.AudioUnmuteApprovalRequested += this.Client_AudioUnmuteApprovalRequested;
            this.client.AudioMuteStateChanged += this.Client_AudioMuteStateChanged;

            // These three come from the data session rather than the client, and use Session_
            // handlers. The same three are detached in Dispose(true), so both lists must be kept
            // in step when events are added.
            this.dataSession.SelfVideoFrameArrived += this.Session_SelfVideoFrameArrived;
            this.dataSession.MainVideoFrameArrived += this.Session_MainVideoFrameArrived;
            this.dataSession.PresoVideoFrameArrived += this.Session_PresoVideoFrameArrived;

            // Others
            this.client.Version += this.Client_Version;
            this.client.StorageValueGet += this.Client_StorageValueGet;
            this.client.StorageValueSet += this.Client_StorageValueSet;
            // ActionExecuted is the only subscription with no internal event to forward to. Its
            // handler only logs.
            this.client.ActionExecuted += this.Client_ActionExecuted;
        }

        /// <summary>
        /// Dispose(false) does no work. Detaching handlers and disposing the client and data
        /// session happen only through an explicit Dispose().
        /// </summary>
        ~PulseEventInterceptor()
        {
            this.Dispose(false);
        }

        #region --- Interfaces and Events Implementation ------------------------------------------

        /// <summary>
        /// Each internal event mirrors one source event. For the two-parameter AsyncEventHandler
        /// and EventHandler types, the first type argument is the answer type: the value a
        /// subscriber returns is handed back to the client as the reply. With no subscriber the
        /// field is null, and the helpers return the default of that type.
        /// </summary>
        internal event AsyncEventHandler<bool, SsoProviderSelectedEventArgs> SsoRegistrationProviderSelected;

        internal event AsyncEventHandler<bool, SsoProviderSelectedEventArgs> SsoRegistrationProviderReselected;

        internal event AsyncEventHandler<bool, SsoProviderSelectedEventArgs> SsoConferenceProviderSelected;

        /// <summary>
        /// Answer is the chosen provider name. The post-log treats null as "did not accept any".
        /// </summary>
        internal event AsyncEventHandler<string, SsoProvidersSelectedEventArgs> SsoRegistrationProvidersSelected;

        internal event AsyncEventHandler<string, SsoProvidersSelectedEventArgs> SsoRegistrationProvidersReselected;

        internal event AsyncEventHandler<string, SsoProvidersSelectedEventArgs> SsoConferenceProvidersSelected;

        /// <summary>
        /// Answer is the token string. The post-log treats null as not performed.
        /// </summary>
        internal event AsyncEventHandler<string, SsoTokenRequestEventArgs> SSOTokenRequest;

        internal event AsyncEventHandler<bool, TlsApprovalRequestedEventArgs> TlsApprovalRequested;

        /// <summary>
        /// Answer is a PinCodeResponse. Only its Accept flag is logged.
        /// </summary>
        internal event AsyncEventHandler<PinCodeResponse, PinCodeRequestedEventArgs> PinCodeRequested;

        /// <summary>
        /// From here the plain EventHandler events are notifications. Nothing is returned to the
        /// client.
        /// </summary>
        internal event EventHandler<ConnectionProgressedEventArgs> ConnectionProgressed;

        internal event EventHandler<ConnectionAbortedEventArgs> ConnectionAborted;

        internal event EventHandler<RegistrationAbortedEventArgs> RegistrationAborted;

        internal event EventHandler<ConnectionFailedEventArgs> ConnectionFailed;

        internal event EventHandler<RegistrationFailedEventArgs> RegistrationFailed;

        internal event EventHandler<OperationFailedEventArgs> OperationFailed;

        internal event EventHandler<RegistrationChangedEventArgs> RegistrationChanged;

        internal event EventHandler<RegistrationProgressedEventArgs> RegistrationProgressed;

        /// <summary>
        /// Nullable answer: with no subscriber the client receives null, not false.
        /// </summary>
        internal event AsyncEventHandler<bool?, CallIncomingEventArgs> CallIncoming;

        internal event AsyncEventHandler<bool, CallAcceptedEventArgs> CallAccepted;

        /// <summary>
        /// AsyncEventHandler with one type argument: the client can await the subscriber's Task,
        /// but no value comes back.
        /// </summary>
        internal event AsyncEventHandler<CallDeclinedEventArgs> CallDeclined;

        internal event AsyncEventHandler<CallEstablishedEventArgs> CallEstablished;

        internal event AsyncEventHandler<CallMissedEventArgs> CallMissed;

        internal event EventHandler<ConnectionChangedEventArgs> ConnectionChanged;

        internal event EventHandler<ConferenceUpdatedEventArgs> ConferenceUpdated;

        internal event EventHandler<LayoutUpdatedEventArgs> LayoutUpdated;

        internal event EventHandler<MessageReceivedEventArgs> MessageReceived;

        internal event EventHandler<RemoteDisconnectedEventArgs> RemoteDisconnected;

        internal event EventHandler<ConnectionRejectedEventArgs> ConnectionRejected;

        internal event EventHandler<ConnectionUnacknowledgedEventArgs> ConnectionUnacknowledged;

        internal event EventHandler<PresentationStartedEventArgs> PresentationStarted;

        internal event EventHandler<PresentationStoppedEventArgs> PresentationStopped;

        internal event AsyncEventHandler<ParticipantsUpdatedEventArgs> ParticipantsUpdated;

        internal event AsyncEventHandler<SpeakerParticipantsUpdatedEventArgs> SpeakerParticipantsUpdated;

        internal event AsyncEventHandler<ParticipantRefreshedEventArgs> ParticipantRefreshed;

        internal event AsyncEventHandler<ParticipantCreatedEventArgs> ParticipantCreated;

        internal event AsyncEventHandler<ParticipantDeletedEventArgs> ParticipantDeleted;

        internal event AsyncEventHandler<RoomPreTransferredEventArgs> RoomPreTransferred;

        internal event EventHandler<RoomPostTransferredEventArgs> RoomPostTransferred;

        internal event EventHandler<DeviceErrorEventArgs> DeviceError;

        internal event EventHandler<DevicesUpdatedEventArgs> DevicesUpdated;

        internal event EventHandler<DeviceAudioLevelChangedEventArgs> DeviceAudioLevelChanged;

        internal event EventHandler<DeviceAudioLevelsChangedEventArgs> DeviceAudioLevelsChanged;

        internal event AsyncEventHandler<bool, AudioUnmuteApprovalRequestedEventArgs> AudioUnmuteApprovalRequested;

        internal event EventHandler<AudioMuteStateChangedEventArgs> AudioMuteStateChanged;

        internal event AsyncEventHandler<VideoFrameArrivedEventArgs> SelfVideoFrameArrived;

        internal event AsyncEventHandler<VideoFrameArrivedEventArgs> MainVideoFrameArrived;

        internal event AsyncEventHandler<VideoFrameArrivedEventArgs> PresoVideoFrameArrived;

        /// <summary>
        /// Only synchronous event with an answer. It goes through the non-async result overload of
        /// InvokeCallback.
        /// </summary>
        internal event EventHandler<bool, VersionEventArgs> Version;

        /// <summary>
        /// Answer is a SecureString. Its content is never logged, only whether it is null.
        /// </summary>
        internal event AsyncEventHandler<System.Security.SecureString, StorageValueGetEventArgs> StorageValueGet;

        internal event AsyncEventHandler<bool, StorageValueSetEventArgs> StorageValueSet;

        #endregion

        #region --- Public methods ----------------------------------------------------------------

        /// <summary>
        /// Standard dispose pattern. Finalization is suppressed because Dispose(true) has already
        /// done all cleanup.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// With disposing false (finalizer path) nothing happens. With true, every subscription
        /// made in the constructor is removed, then both owned objects are disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Registering
                client.SsoRegistrationProviderSelected -= this.Client_SsoRegistrationProviderSelected;
                client.SsoRegistrationProviderReselected -= this.Client_SsoRegistrationProviderReselected;
                client.SsoConferenceProviderSelected -= this.Client_SsoConferenceProviderSelected;
                client.SsoRegistrationProvidersSelected -= this.Client_SsoRegistrationProvidersSelected;
                client.SsoRegistrationProvidersReselected -= this.Client_SsoRegistrationProvidersReselected;
                client.SsoConferenceProvidersSelected -= this.Client_SsoConferenceProvidersSelected;
                client.SSOTokenRequest -= this.Client_SSOTokenRequest;
                client.TlsApprovalRequested -= this.Client_TlsApprovalRequested;
                client.PinCodeRequested -= this.Client_PinCodeRequested;
                client.ConnectionProgressed -= this.Client_ConnectionProgressed;
                client.ConnectionAborted -= this.Client_ConnectionAborted;
                client.RegistrationAborted -= this.Client_RegistrationAborted;
                client.ConnectionFailed -= this.Client_ConnectionFailed;
                client.RegistrationFailed -= this.Client_RegistrationFailed;
                client.OperationFailed -= this.Client_OperationFailed;
                client.RegistrationChanged -= this.Client_RegistrationChanged;
                client.RegistrationProgressed -= this.Client_RegistrationProgressed;

                // Calling and messaging
                client.CallIncoming -= this.Client_CallIncoming;
                client.CallAccepted -= this.Client_CallAccepted;
                client.CallDeclined -= this.Client_CallDeclined;
                client.CallEstablished -= this.Client_CallEstablished;
                client.CallMissed -= this.Client_CallMissed;
                client.ConnectionChanged -= this.Client_ConnectionChanged;
                client.ConferenceUpdated -= this.Client_ConferenceUpdated;
                client.LayoutUpdated -= this.Client_LayoutUpdated;
                client.MessageReceived -= this.Client_MessageReceived;
                client.RemoteDisconnected -= this.Client_RemoteDisconnected;
                client.ConnectionRejected -= this.Client_ConnectionRejected;
                client.ConnectionUnacknowledged -= this.Client_ConnectionUnacknowledged;
                client.PresentationStarted -= this.Client_PresentationStarted;
                client.PresentationStopped -= this.Client_PresentationStopped;

                // Participants
                client.ParticipantsUpdated -= this.Client_ParticipantsUpdated;
                client.SpeakerParticipantsUpdated -= this.Client_SpeakerParticipantsUpdated;
                client.ParticipantRefreshed -= this.Client_ParticipantRefreshed;
                client.ParticipantCreated -= this.Client_ParticipantCreated;
                client.ParticipantDeleted -= this.Client_ParticipantDeleted;

                // Rooms
                client.RoomPreTransferred -= this.Client_RoomPreTransferred;
                client.RoomPostTransferred -= this.Client_RoomPostTransferred;

                // Devices
                client.DeviceError -= this.Client_DeviceError;
                client.DevicesUpdated -= this.Client_DevicesUpdated;
                client.DeviceAudioLevelChanged -= this.Client_DeviceAudioLevelChanged;
                client.DeviceAudioLevelsChanged -= this.Client_DeviceAudioLevelsChanged;

                // Audio and video
                client.AudioUnmuteApprovalRequested -= this.Client_AudioUnmuteApprovalRequested;
                client.AudioMuteStateChanged -= this.Client_AudioMuteStateChanged;

                dataSession.SelfVideoFrameArrived -= this.Session_SelfVideoFrameArrived;
                dataSession.MainVideoFrameArrived -= this.Session_MainVideoFrameArrived;
                dataSession.PresoVideoFrameArrived -= this.Session_PresoVideoFrameArrived;

                // Others
                client.Version -= this.Client_Version;
                client.StorageValueGet -= this.Client_StorageValueGet;
                client.StorageValueSet -= this.Client_StorageValueSet;
                client.ActionExecuted -= this.Client_ActionExecuted;

                // Runs after every handler has been detached, so no handler of this instance is
                // attached while the session and client are disposed. The data session is disposed
                // before the client.
                this.dataSession.Dispose();
                this.client.Dispose();
            }
        }

        /// <summary>
        /// Logs before awaiting the subscriber and logs its yes/no answer afterwards. With no
        /// subscriber the client receives false, and only a "not implemented" line is logged.
        /// </summary>
        private Task<bool> Client_SsoRegistrationProviderSelected(SsoProviderSelectedEventArgs args)
        {
            return this.InvokeCallbackAsync(SsoRegistrationProviderSelected, args,
                () =>
                {
                    this.logger.LogPulse("Waiting for user to accept the {0} registration provider", args.Name);
                },
                accepted =>
                {
                    this.logger.LogPulse("User {0} the SSO registration authentication", accepted ? "accepted" : "did not accept");
                });
        }

        /// <summary>
        /// Same flow as the first-selection handler, but for a reconnect. Its log lines mention
        /// reconnecting so the two cases can be told apart.
        /// </summary>
        private Task<bool> Client_SsoRegistrationProviderReselected(SsoProviderSelectedEventArgs args)
        {
            return this.InvokeCallbackAsync(SsoRegistrationProviderReselected, args,
                () =>
                {
                    this.logger.LogPulse("Waiting for user to accept the {0} provider for reconnecting", args.Name);
                },
                accepted =>
                {
                    this.logger.LogPulse("User {0} the SSO registration authentication for reconnecting", accepted ? "accepted" : "did not accept");
                });
        }

        private Task<bool> Client_SsoConferenceProviderSelected(SsoProviderSelectedEventArgs args)
        {
            return this.InvokeCallbackAsync(SsoConferenceProviderSelected, args,
                () =>
                {
                    this.logger.LogPulse("Waiting for user to accept the {0} conference provider", args.Name);
                },
                accepted =>
                {
                    this.logger.LogPulse("User {0} the SSO conference authentication", accepted ? "accepted" : "did not accept");
                });
        }

        /// <summary>
        /// The answer is a provider name. For example, a subscriber returning "A" logs "User
        /// accepted A the SSO registration authentication", while null logs "User did not accept
        /// any the SSO registration authentication". With no subscriber null is returned.
        /// </summary>
        private Task<string> Client_SsoRegistrationProvidersSelected(SsoProvidersSelectedEventArgs args)
        {
            return this.InvokeCallbackAsync(SsoRegistrationProvidersSelected, args,
                () =>
                {
                    this.logger.LogPulse("Waiting for user to choose one of the {0} given registration providers", args.Names);
                },
                provider =>
                {
                    this.logger.LogPulse("User {0} the SSO registration authentication", provider != null ? "accepted " + provider : "did not accept any");
                });
        }

        /// <summary>
        /// Reconnect variant of the provider choice. Same null handling, distinct log text.
        /// </summary>
        private Task<string> Client_SsoRegistrationProvidersReselected(SsoProvidersSelectedEventArgs args)
        {
            return this.InvokeCallbackAsync(SsoRegistrationProvidersReselected, args,
                () =>
                {
                    this.logger.LogPulse("Waiting for user to choose one of the {0} given registration providers for reconnecting", args.Names);
                },
                provider =>
                {
                    this.logger.LogPulse("User {0} the SSO registration authentication for reconnecting", provider != null ? "accepted " + provider : "did not accept any");
                });
        }

        /// <summary>
        /// Conference variant of the provider choice. Returns the chosen name, or null when
        /// declined or unhandled.
        /// </summary>
        private Task<string> Client_SsoConferenceProvidersSelected(SsoProvidersSelectedEventArgs args)
        {
            return this.InvokeCallbackAsync(SsoConferenceProvidersSelected, args,
                () =>
                {
                    this.logger.LogPulse("Waiting for user to choose one of the {0} given conference providers", args.Names);
                }, 
                provider =>
                {
                    this.logger.LogPulse("User {0} the SSO conference authentication", provider != null ? "accepted " + provider : "did not accept any");
                });
        }

        /// <summary>
        /// The pre-log carries no arguments. The post-log reports only whether the returned token
        /// is null, never its value.
        /// </summary>
        private Task<string> Client_SSOTokenRequest(SsoTokenRequestEventArgs args)
        {
            return this.InvokeCallbackAsync(SSOTokenRequest, args,
                () =>
                {
                    this.logger.LogPulse("Waiting for user to perform the SSO");
                },
                ssoToken =>
                {
                    this.logger.LogPulse("User {0} the SSO", ssoToken != null ? "performed" : "did not perform");
                });
        }

        /// <summary>
        /// Returns the subscriber's bool as the approval. An absent subscriber yields false.
        /// </summary>
        private Task<bool> Client_TlsApprovalRequested(TlsApprovalRequestedEventArgs args)
        {
            return this.InvokeCallbackAsync(TlsApprovalRequested, args,
                () =>
                {
                    this.logger.LogPulse("Waiting for user to approve the TLS degrade request");
                },
                accepted =>
                {
                    this.logger.LogPulse("User {0} the TLS degrade request", accepted ? "accepted" : "did not accept");
                });
        }

        /// <summary>
        /// Post-log reads Accept from the returned response. The default value is returned when
        /// nothing is subscribed.
        /// </summary>
        private Task<PinCodeResponse> Client_PinCodeRequested(PinCodeRequestedEventArgs args)
        {
            return this.InvokeCallbackAsync(PinCodeRequested, args,
                () =>
                {
                    this.logger.LogPulse("Waiting for user to confirm for the host (in case pin gets required) or not.");
                },
                result =>
                {
                    this.logger.LogPulse("User {0} the PIN Code request", result.Accept ? "accepted" : "did not accept");
                });
        }

        /// <summary>
        /// Synchronous notification with only a pre-log, which is written before subscribers run.
        /// Value and Description are logged as given.
        /// </summary>
        private void Client_ConnectionProgressed(ConnectionProgressedEventArgs args)
        {
            this.InvokeCallback(ConnectionProgressed, args,
                () =>
                {
                    this.logger.LogPulse("Connection progress {0} of 1 - ({1}..)", args.Value, args.Description);
                });
        }

        /// <summary>
        /// Logs the error message before forwarding. Nothing is returned.
        /// </summary>
        private void Client_ConnectionAborted(ConnectionAbortedEventArgs args)
        {
            this.InvokeCallback(ConnectionAborted, args,
                () =>
                {
                    this.logger.LogPulse("Connection aborted with error: {0}.", args.ErrorMessage);
                });
        }

        private void Client_RegistrationAborted(RegistrationAbortedEventArgs args)
        {
            this.InvokeCallback(RegistrationAborted, args,
                () =>
                {
                    this.logger.LogPulse("Registration aborted with error: {0}.", args.ErrorMessage);
                });
        }

        private void Client_ConnectionFailed(ConnectionFailedEventArgs args)
        {
            this.InvokeCallback(ConnectionFailed, args,
                () =>
                {
                    this.logger.LogPulse("Connection failed with error: {0}.", args.ErrorMessage);
                });
        }

        private void Client_RegistrationFailed(RegistrationFailedEventArgs args)
        {
            this.InvokeCallback(RegistrationFailed, args,
                () =>
                {
                    this.logger.LogPulse("Registration failed with error: {0}.", args.ErrorMessage);
                });
        }

        private void Client_OperationFailed(OperationFailedEventArgs args)
        {
            this.InvokeCallback(OperationFailed, args,
                () =>
                {
                    this.logger.LogPulse("Registration failed with error: {0}.", args.ErrorMessage);
                });
        }

        /// <summary>
        /// The reconnect delay is appended only in the Reconnecting state. For example,
        /// Reconnecting with NextReconnectSeconds 5 logs "Registration state: Reconnecting, Next
        /// Reconnect Seconds 5 seconds", while any other state logs just "Registration state:
        /// &lt;state&gt;".
        /// </summary>
        private void Client_RegistrationChanged(RegistrationChangedEventArgs args)
        {
            this.InvokeCallback(RegistrationChanged, args,
                () =>
                {
                    // Built inside the lambda, so the string is only assembled when logging is
                    // enabled.
                    var nextReconnectSeconds = args.State == Api.Domain.Enums.ConnectionState.Reconnecting ? ", Next Reconnect Seconds " + args.NextReconnectSeconds + " seconds" : string.Empty;

                    this.logger.LogPulse("Registration state: {0}{1}", args.State, nextReconnectSeconds);
                });
        }

        private void Client_RegistrationProgressed(RegistrationProgressedEventArgs args)
        {
            this.InvokeCallback(RegistrationProgressed, args,
                () =>
                {
                    this.logger.LogPulse("Registration progress: {0}, description: {1}.", args.Value, args.Description);
                });
        }

        /// <summary>
        /// Has only a pre-log. The subscriber's bool? is returned as is, and is null when nothing
        /// is subscribed.
        /// </summary>
        private Task<bool?> Client_CallIncoming(CallIncomingEventArgs args)
        {
            return this.InvokeCallbackAsync(CallIncoming, args,
                () =>
                {
                    this.logger.LogPulse("Waiting for user to accept the incoming call from {0}.", args.IncomingCall.RemoteDisplayName);
                });
        }

        /// <summary>
        /// Returns the subscriber's bool. The log line is written before the subscriber runs, not
        /// after it answers.
        /// </summary>
        private Task<bool> Client_CallAccepted(CallAcceptedEventArgs args)
        {
            return this.InvokeCallbackAsync(CallAccepted, args,
                () =>
                {
                    this.logger.LogPulse("Call from {0} accepted.", args.IncomingCall.RemoteDisplayName);
                });
        }

        /// <summary>
        /// Awaits the subscriber's Task. Nothing is returned to the client.
        /// </summary>
        private Task Client_CallDeclined(CallDeclinedEventArgs args)
        {
            return this.InvokeCallbackAsync(CallDeclined, args,
                () =>
                {
                    this.logger.LogPulse("Call from {0} declined.", args.IncomingCall.RemoteDisplayName);
                });
        }

        private Task Client_CallEstablished(CallEstablishedEventArgs args)
        {
            return this.InvokeCallbackAsync(CallEstablished, args,
                () =>
                {
                    this.logger.LogPulse("Call from {0} successfully established.", args.IncomingCall.RemoteDisplayName);
                });
        }

        private Task Client_CallMissed(CallMissedEventArgs args)
        {
            return this.InvokeCallbackAsync(CallMissed, args,
                () =>
                {
                    this.logger.LogPulse("Missed call from {0}.", args.IncomingCall.RemoteDisplayName);
                });
        }

        /// <summary>
        /// Notification only. Type and State are logged before subscribers run.
        /// </summary>
        private void Client_ConnectionChanged(ConnectionChangedEventArgs args)
        {
            this.InvokeCallback(ConnectionChanged, args,
                () =>
                {
                    this.logger.LogPulse("Conference type: {0}, state: {1}", args.Type, args.State);
                });
        }

        private void Client_ConferenceUpdated(ConferenceUpdatedEventArgs args)
        {
            this.InvokeCallback(ConferenceUpdated, args,
                () =>
                {
                    this.logger.LogPulse("Conference updated - started: {0}", args.Status.Started);
                });
        }

        private void Client_LayoutUpdated(LayoutUpdatedEventArgs args)
        {
            this.InvokeCallback(LayoutUpdated, args,
                () =>
                {
                    // Reads three layout values from args.Layout. Accessed only when logging is
                    // enabled.
                    this.logger.LogPulse("Layout updated - main: {0}, host: {1}, guest: {2}", args.Layout.MainLayout, args.Layout.HostLayout, args.Layout.GuestLayout);
                });
        }

        private void Client_MessageReceived(MessageReceivedEventArgs args)
        {
            this.InvokeCallback(MessageReceived, args,
                () =>
                {
                    this.logger.LogPulse("New message received from {0}.", args.SenderUid);
                });
        }

        private void Client_RemoteDisconnected(RemoteDisconnectedEventArgs args)
        {
            this.InvokeCallback(RemoteDisconnected, args,
                () =>
                {
                    this.logger.LogPulse("Remote disconnected, reason: {0}.", args.Reason);
                });
        }

        private void Client_ConnectionRejected(ConnectionRejectedEventArgs args)
        {
            this.InvokeCallback(ConnectionRejected, args,
                () =>
                {
                    this.logger.LogPulse("Call rejected, reason: {0}.", args.Reason);
                });
        }

        private void Client_ConnectionUnacknowledged(ConnectionUnacknowledgedEventArgs args)
        {
            this.InvokeCallback(ConnectionUnacknowledged, args,
                () =>
                {
                    this.logger.LogPulse("Call unacknowledged, reason: {0}.", args.Reason);
                });
        }

        private void Client_PresentationStarted(PresentationStartedEventArgs args)
        {
            this.InvokeCallback(PresentationStarted, args,
                () =>
                {
                    this.logger.LogPulse("Presentation started by {0}.", args.PresenterName);
                });
        }

        private void Client_PresentationStopped(PresentationStoppedEventArgs args)
        {
            this.InvokeCallback(PresentationStopped, args,
                () =>
                {
                    this.logger.LogPulse("Presentation stopped.");
                });
        }

        /// <summary>
        /// The uid list is joined inside the lambda, so it is only enumerated when logging is on.
        /// For example, participants with Uids "a" and "b" log "Participants updated: a, b"; an
        /// empty list logs an empty tail.
        /// </summary>
        private Task Client_ParticipantsUpdated(ParticipantsUpdatedEventArgs args)
        {
            return this.InvokeCallbackAsync(ParticipantsUpdated, args,
                () =>
                {
                    this.logger.LogPulse("Participants updated: {0}", string.Join(", ", args.Participants.Select(p => p.Uid)));
                });
        }

        private Task Client_SpeakerParticipantsUpdated(SpeakerParticipantsUpdatedEventArgs args)
        {
            return this.InvokeCallbackAsync(SpeakerParticipantsUpdated, args,
                () =>
                {
                    this.logger.LogPulse("Speaker Participants updated: {0}", string.Join(", ", args.Participants.Select(p => p.Uid)));
                });
        }

        /// <summary>
        /// Logs the uid of the single refreshed participant before awaiting subscribers.
        /// </summary>
        private Task Client_ParticipantRefreshed(ParticipantRefreshedEventArgs args)
        {
            return this.InvokeCallbackAsync(ParticipantRefreshed, args,
                () =>
                {
                    this.logger.LogPulse("Current participant with Uid {0} refreshed.", args.Participant.Uid);
                });
        }

        private Task Client_ParticipantCreated(ParticipantCreatedEventArgs args)
        {
            return this.InvokeCallbackAsync(ParticipantCreated, args,
                () =>
                {
                    this.logger.LogPulse("Participant created: {0}", args.Uid);
                });
        }

        private Task Client_ParticipantDeleted(ParticipantDeletedEventArgs args)
        {
            return this.InvokeCallbackAsync(ParticipantDeleted, args,
                () =>
                {
                    this.logger.LogPulse("Participant deleted: {0}", args.Uid);
                });
        }

        /// <summary>
        /// Uses both hooks: the countdown line is logged before subscribers are awaited, the
        /// transfer line after their Task completes. If a subscriber's Task fails, the exception
        /// propagates and the second line is not written.
        /// </summary>
        private Task Client_RoomPreTransferred(RoomPreTransferredEventArgs args)
        {
            return this.InvokeCallbackAsync(RoomPreTransferred, args,
                () =>
                {
                    this.logger.LogPulse("Counting down before transferring to the room {0}.", args.RoomName);
                },
                () =>
                {
                    this.logger.LogPulse("User is about to be transferred to the room {0}.", args.RoomName);
                });
        }

        private void Client_RoomPostTransferred(RoomPostTransferredEventArgs args)
        {
            this.InvokeCallback(RoomPostTransferred, args,
                () =>
                {
                    this.logger.LogPulse("User transferred to the new room.");
                });
        }

        /// <summary>
        /// The message is formatted by interpolation inside the lambda, so the formatting cost is
        /// only paid when logging is enabled.
        /// </summary>
        private void Client_DeviceError(DeviceErrorEventArgs args)
        {
            this.InvokeCallback(DeviceError, args,
                () =>
                {
                    this.logger.LogPulse($"Error {args.Error} received from Device with ID {args.DeviceUid}.");
                });
        }

        private void Client_DevicesUpdated(DevicesUpdatedEventArgs args)
        {
            this.InvokeCallback(DevicesUpdated, args,
                () =>
                {
                    this.logger.LogPulse("Devices were updated.");
                });
        }

        /// <summary>
        /// Forwards without any log lines. When logging is enabled and nothing is subscribed, the
        /// helper still writes a "not implemented" line.
        /// </summary>
        private void Client_DeviceAudioLevelChanged(DeviceAudioLevelChangedEventArgs args)
        {
            this.InvokeCallback(DeviceAudioLevelChanged, args);
        }

        private void Client_DeviceAudioLevelsChanged(DeviceAudioLevelsChangedEventArgs args)
        {
            this.InvokeCallback(DeviceAudioLevelsChanged, args);
        }

        /// <summary>
        /// Returns the subscriber's approval as bool. An absent subscriber yields false, which the
        /// client receives as its answer.
        /// </summary>
        private Task<bool> Client_AudioUnmuteApprovalRequested(AudioUnmuteApprovalRequestedEventArgs args)
        {
            return this.InvokeCallbackAsync(AudioUnmuteApprovalRequested, args,
                () =>
                {
                    this.logger.LogPulse("Waiting for user to approve the Audio unmute request");
                },
                accepted =>
                {
                    this.logger.LogPulse("User {0} the Audio unmute request", accepted ? "accepted" : "did not accept");
                });
        }

        /// <summary>
        /// Logs both mute flags before forwarding. Nothing is returned.
        /// </summary>
        private void Client_AudioMuteStateChanged(AudioMuteStateChangedEventArgs args)
        {
            this.InvokeCallback(AudioMuteStateChanged, args,
                () =>
                {
                    this.logger.LogPulse("Audio mute state changed: client muted: {0}, server muted: {1}", args.ClientMuted, args.ServerMuted);
                });
        }

        /// <summary>
        /// Forwards the frame without logging. The client side awaits the subscriber's Task, so a
        /// slow subscriber delays completion of that Task.
        /// </summary>
        private Task Session_SelfVideoFrameArrived(VideoFrameArrivedEventArgs args)
        {
            return this.InvokeCallbackAsync(SelfVideoFrameArrived, args);
        }

        private Task Session_MainVideoFrameArrived(VideoFrameArrivedEventArgs args)
        {
            return this.InvokeCallbackAsync(MainVideoFrameArrived, args);
        }

        private Task Session_PresoVideoFrameArrived(VideoFrameArrivedEventArgs args)
        {
            return this.InvokeCallbackAsync(PresoVideoFrameArrived, args);
        }

        /// <summary>
        /// Synchronous path: the subscriber's bool is returned directly as the acceptance of the
        /// incoming connection. With no subscriber the result is false.
        /// </summary>
        private bool Client_Version(VersionEventArgs args)
        {
            return this.InvokeCallback(Version, args,
                () =>
                {
                    this.logger.LogPulse("Incoming connection from a server with version {0}.{1}.", args.ServerVersion.Major, args.ServerVersion.Minor);
                },
                accepted =>
                {
                    this.logger.LogPulse("{0} the incoming connection", accepted ? "Accepted" : "Not accepted");
                });
        }

        /// <summary>
        /// Logs the key but never the value. The post-log only distinguishes a null result ("Value
        /// not found") from a non-null one.
        /// </summary>
        private Task<System.Security.SecureString> Client_StorageValueGet(StorageValueGetEventArgs args)
        {
            return this.InvokeCallbackAsync(StorageValueGet, args,
                () =>
                {
                    this.logger.LogPulse("Retrieving the storage value for the key {0}", args.Key);
                },
                secureValue =>
                {
                    this.logger.LogPulse(secureValue != null ? "Value retrieved" : "Value not found");
                });
        }

        /// <summary>
        /// Only a pre-log. The subscriber's bool is returned, and is false when nothing is
        /// subscribed.
        /// </summary>
        private Task<bool> Client_StorageValueSet(StorageValueSetEventArgs args)
        {
            return this.InvokeCallbackAsync(StorageValueSet, args,
                () =>
                {
                    this.logger.LogPulse("Storing the storage value for the key {0}", args.Key);
                });
        }

        /// <summary>
        /// Unlike the other handlers, this one has no internal event to call, so with logging
        /// disabled it does nothing at all.
        /// </summary>
        private void Client_ActionExecuted(ActionExecutedEventArgs args)
        {
            if (!this.isEnabled)
            {
                return;
            }

            // Chooses among four templates from two tests. For example, a non-null Result with no
            // Arguments takes the second branch and logs "Executed X. Result ...", while null
            // Result with one argument takes the third. Arguments must not be null, since Any() is
            // called on it in both the first and third tests.
            if (args.Result != null && args.Arguments.Any())
            {
                this.logger.LogPulse("Executed {0}. Parameters {@Arguments}. Result {@Result}", args.Action, args.Arguments, args.Result);
            }
            else if (args.Result != null)
            {
                this.logger.LogPulse("Executed {0}. Result {@Result}", args.Action, args.Result);
            }
            else if (args.Arguments.Any())
            {
                this.logger.LogPulse("Executed {0}. Parameters {@Arguments}", args.Action, args.Arguments);
            }
            else
            {
                this.logger.LogPulse("Executed {0}", args.Action);
            }
        }

        #region --- Callback handling helper methods ----------------------------------------------

        /// <summary>
        /// Calls a synchronous notification event, with optional logging before and after.
        /// handlerName is filled in by the compiler from the argument text. For example, a call
        /// passing ConnectionAborted gets "ConnectionAborted", which then appears in the "not
        /// implemented" line.
        /// </summary>
        private void InvokeCallback<TEventArgs>(EventHandler<TEventArgs> handler,
            TEventArgs args,
            Action preHandler = null,
            Action postHandler = null,
            [CallerArgumentExpression(nameof(handler))] string handlerName = "")
                where TEventArgs : EventArgs
        {
            if (handler != null)
            {
                if (this.isEnabled && preHandler != null)
                {
                    preHandler();
                }

                // Subscribers run regardless of isEnabled. An exception thrown here propagates to
                // the client's raise call, and the post hook is skipped.
                handler(args);

                if (this.isEnabled && postHandler != null)
                {
                    postHandler();
                }
            }
            else if (this.isEnabled)
            {
                // Logged when the internal event has no subscriber. The source event itself is
                // still considered handled, and nothing is thrown.
                this.logger.LogPulse("Callback {0} is not implemented", handlerName);
            }
        }

        /// <summary>
        /// Result-returning synchronous variant. When several subscribers are attached, the
        /// returned value is that of the last one invoked, as with any multicast delegate that has
        /// a return type.
        /// </summary>
        private TResult InvokeCallback<TEventArgs, TResult>(EventHandler<TResult, TEventArgs> handler,
            TEventArgs args,
            Action preHandler = null,
            Action<TResult> postHandler = null,
            [CallerArgumentExpression(nameof(handler))] string handlerName = "")
                where TEventArgs : EventArgs
        {
            if (handler != null)
            {
                if (this.isEnabled && preHandler != null)
                {
                    preHandler();
                }

                var result = handler(args);

                if (this.isEnabled && postHandler != null)
                {
                    // The post hook receives the same result that is returned, so logged and
                    // returned answers always match.
                    postHandler(result);
                }

                return result;
            }

            if (this.isEnabled)
            {
                this.logger.LogPulse("Callback {0} is not implemented", handlerName);
            }

            // With no subscriber, value types give their zero value (false for bool) and reference
            // types give null.
            return default;
        }

        /// <summary>
        /// Async notification variant. The pre and post hooks run only when logging is enabled,
        /// using null-conditional calls, so either hook may be omitted.
        /// </summary>
        private async Task InvokeCallbackAsync<TEventArgs>(AsyncEventHandler<TEventArgs> handler,
            TEventArgs args,
            Action preHandler = null,
            Action postHandler = null,
            [CallerArgumentExpression(nameof(handler))] string handlerName = "")
                where TEventArgs : EventArgs
        {
            if (handler != null)
            {
                if (this.isEnabled)
                {
                    preHandler?.Invoke();
                }

                // ConfigureAwait(false) means the post hook may run on a thread-pool thread rather
                // than the caller's captured context.
                await handler(args).ConfigureAwait(false);

                if (this.isEnabled)
                {
                    postHandler?.Invoke();
                }
            }
            else if (this.isEnabled)
            {
                this.logger.LogPulse("Callback {0} is not implemented", handlerName);
            }
        }

        /// <summary>
        /// Async variant that returns the subscriber's answer to the source event. If the awaited
        /// Task faults, the exception reaches the caller and the post hook does not run.
        /// </summary>
        private async Task<TResult> InvokeCallbackAsync<TEventArgs, TResult>(AsyncEventHandler<TResult, TEventArgs> handler,
            TEventArgs args,
            Action preHandler = null,
            Action<TResult> postHandler = null,
            [CallerArgumentExpression(nameof(handler))] string handlerName = "")
                where TEventArgs : EventArgs
        {
            if (handler != null)
            {
                if (this.isEnabled)
                {
                    preHandler?.Invoke();
                }

                var result = await handler(args).ConfigureAwait(false);

                if (this.isEnabled)
                {
                    // Receives the awaited result, so the log reflects exactly the value handed
                    // back.
                    postHandler?.Invoke(result);
                }

                return result;
            }

            if (this.isEnabled)
            {
                this.logger.LogPulse("Callback {0} is not implemented", handlerName);
            }

            // Returned when no subscriber exists. For example, bool answers become false, while
            // string, bool? and SecureString answers become null.
            return default;
        }

        #endregion
    }
}
