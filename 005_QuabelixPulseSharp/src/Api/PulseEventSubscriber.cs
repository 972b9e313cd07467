/*
 * Exposes a public set of events that all pass straight through to one PulseEventInterceptor. Each
 * add and remove accessor hands the handler unchanged to the interceptor's event of the same name,
 * so this class stores no handlers itself. A subscription made here therefore lives on that shared
 * interceptor and can be seen by anything else holding it. Events come in two shapes: plain
 * EventHandler notifications, and AsyncEventHandler types, many of which carry a result type
 * argument such as bool or string. Disposing this object disposes the interceptor given to its
 * constructor.
 */
using System.Security;

namespace Quabelix.PulseSharp.Api;

using Quabelix.PulseSharp.Internal;

public class PulseEventSubscriber : IDisposable
{
    /// <summary>
    /// It is readonly and never replaced after construction, and every accessor and Dispose read
    /// it.
    /// </summary>
    readonly PulseEventInterceptor eventInterceptor;

    /// <summary>
    /// Initializes a new instance of the <see cref="PulseEventSubscriber"/> class.
    /// </summary>
    /// <param name="eventInterceptor">The event interceptor.</param>
    public PulseEventSubscriber(PulseEventInterceptor eventInterceptor)
    {
        // There is no null check here, so a null interceptor only shows up when an event accessor
        // or Dispose dereferences it.
        this.eventInterceptor = eventInterceptor;
    }

    /// <summary>
    /// Finalizes an instance of the <see cref="PulseEventSubscriber"/> class.
    /// </summary>
    ~PulseEventSubscriber()
    {
        // The finalizer passes false, so Dispose(bool) skips the interceptor, which may already
        // have been finalized by then.
        Dispose(disposing: false);
    }

    /// <summary>
    /// The singular provider events use bool as the handler's first type argument, while the plural
    /// Providers events below use string.
    /// </summary>
    public event AsyncEventHandler<bool, SsoProviderSelectedEventArgs> SsoRegistrationProviderSelected
    {
        add => eventInterceptor.SsoRegistrationProviderSelected += value;
        remove => eventInterceptor.SsoRegistrationProviderSelected -= value;
    }

    /// <summary>
    /// This Reselected event is wired to its own interceptor event, so subscribing here does not
    /// subscribe to SsoRegistrationProviderSelected.
    /// </summary>
    public event AsyncEventHandler<bool, SsoProviderSelectedEventArgs> SsoRegistrationProviderReselected
    {
        add => eventInterceptor.SsoRegistrationProviderReselected += value;
        remove => eventInterceptor.SsoRegistrationProviderReselected -= value;
    }

    public event AsyncEventHandler<bool, SsoProviderSelectedEventArgs> SsoConferenceProviderSelected
    {
        add => eventInterceptor.SsoConferenceProviderSelected += value;
        remove => eventInterceptor.SsoConferenceProviderSelected -= value;
    }

    public event AsyncEventHandler<string, SsoProvidersSelectedEventArgs> SsoRegistrationProvidersSelected
    {
        add => eventInterceptor.SsoRegistrationProvidersSelected += value;
        remove => eventInterceptor.SsoRegistrationProvidersSelected -= value;
    }

    public event AsyncEventHandler<string, SsoProvidersSelectedEventArgs> SsoRegistrationProvidersReselected
    {
        add => eventInterceptor.SsoRegistrationProvidersReselected += value;
        remove => eventInterceptor.SsoRegistrationProvidersReselected -= value;
    }

    public event AsyncEventHandler<string, SsoProvidersSelectedEventArgs> SsoConferenceProvidersSelected
    {
        add => eventInterceptor.SsoConferenceProvidersSelected += value;
        remove => eventInterceptor.SsoConferenceProvidersSelected -= value;
    }

    /// <summary>
    /// Unlike the other Sso events, this one is spelled with an upper-case SSO prefix, and
    /// subscribers must use that exact name.
    /// </summary>
    public event AsyncEventHandler<string, SsoTokenRequestEventArgs> SSOTokenRequest
    {
        add => eventInterceptor.SSOTokenRequest += value;
        remove => eventInterceptor.SSOTokenRequest -= value;
    }

    /// <summary>
    /// Its handler's first type argument is bool, while the PIN request below uses PinCodeResponse
    /// in that position.
    /// </summary>
    public event AsyncEventHandler<bool, TlsApprovalRequestedEventArgs> TlsApprovalRequested
    {
        add => eventInterceptor.TlsApprovalRequested += value;
        remove => eventInterceptor.TlsApprovalRequested -= value;
    }

    /// <summary>
    /// Api.Domain resolves through the enclosing Quabelix.PulseSharp namespace, because the file's
    /// using directives do not import Api.Domain.
    /// </summary>
    public event AsyncEventHandler<Api.Domain.PinCodeResponse, PinCodeRequestedEventArgs> PinCodeRequested
    {
        add => eventInterceptor.PinCodeRequested += value;
        remove => eventInterceptor.PinCodeRequested -= value;
    }

    /// <summary>
    /// The connection and registration progress, abort, failure and change events from here on use
    /// plain EventHandler, so their handlers return nothing.
    /// </summary>
    public event EventHandler<ConnectionProgressedEventArgs> ConnectionProgressed
    {
        add => eventInterceptor.ConnectionProgressed += value;
        remove => eventInterceptor.ConnectionProgressed -= value;
    }

    public event EventHandler<ConnectionAbortedEventArgs> ConnectionAborted
    {
        add => eventInterceptor.ConnectionAborted += value;
        remove => eventInterceptor.ConnectionAborted -= value;
    }

    public event EventHandler<RegistrationAbortedEventArgs> RegistrationAborted
    {
        add => eventInterceptor.RegistrationAborted += value;
        remove => eventInterceptor.RegistrationAborted -= value;
    }

    public event EventHandler<ConnectionFailedEventArgs> ConnectionFailed
    {
        add => eventInterceptor.ConnectionFailed += value;
        remove => eventInterceptor.ConnectionFailed -= value;
    }

    public event EventHandler<RegistrationFailedEventArgs> RegistrationFailed
    {
        add => eventInterceptor.RegistrationFailed += value;
        remove => eventInterceptor.RegistrationFailed -= value;
    }

    public event EventHandler<OperationFailedEventArgs> OperationFailed
    {
        add => eventInterceptor.OperationFailed += value;
        remove => eventInterceptor.OperationFailed -= value;
    }

    public event EventHandler<RegistrationChangedEventArgs> RegistrationChanged
    {
        add => eventInterceptor.RegistrationChanged += value;
        remove => eventInterceptor.RegistrationChanged -= value;
    }

    public event EventHandler<RegistrationProgressedEventArgs> RegistrationProgressed
    {
        add => eventInterceptor.RegistrationProgressed += value;
        remove => eventInterceptor.RegistrationProgressed -= value;
    }

    /// <summary>
    /// Its handler carries bool?, so null is a third possible value beside true and false, whereas
    /// CallAccepted uses non-nullable bool.
    /// </summary>
    public event AsyncEventHandler<bool?, CallIncomingEventArgs> CallIncoming
    {
        add => eventInterceptor.CallIncoming += value;
        remove => eventInterceptor.CallIncoming -= value;
    }

    public event AsyncEventHandler<bool, CallAcceptedEventArgs> CallAccepted
    {
        add => eventInterceptor.CallAccepted += value;
        remove => eventInterceptor.CallAccepted -= value;
    }

    /// <summary>
    /// CallDeclined, CallEstablished and CallMissed use the single-argument AsyncEventHandler,
    /// which has no result type argument.
    /// </summary>
    public event AsyncEventHandler<CallDeclinedEventArgs> CallDeclined
    {
        add => eventInterceptor.CallDeclined += value;
        remove => eventInterceptor.CallDeclined -= value;
    }

    public event AsyncEventHandler<CallEstablishedEventArgs> CallEstablished
    {
        add => eventInterceptor.CallEstablished += value;
        remove => eventInterceptor.CallEstablished -= value;
    }

    public event AsyncEventHandler<CallMissedEventArgs> CallMissed
    {
        add => eventInterceptor.CallMissed += value;
        remove => eventInterceptor.CallMissed -= value;
    }

    /// <summary>
    /// The conference-state events (connection change, layout, messages, remote disconnect,
    /// rejection, presentation) are all plain EventHandler notifications.
    /// </summary>
    public event EventHandler<ConnectionChangedEventArgs> ConnectionChanged
    {
        add => eventInterceptor.ConnectionChanged += value;
        remove => eventInterceptor.ConnectionChanged -= value;
    }

    public event EventHandler<ConferenceUpdatedEventArgs> ConferenceUpdated
    {
        add => eventInterceptor.ConferenceUpdated += value;
        remove => eventInterceptor.ConferenceUpdated -= value;
    }

    public event EventHandler<LayoutUpdatedEventArgs> LayoutUpdated
    {
        add => eventInterceptor.LayoutUpdated += value;
        remove => eventInterceptor.LayoutUpdated -= value;
    }

    public event EventHandler<MessageReceivedEventArgs> MessageReceived
    {
        add => eventInterceptor.MessageReceived += value;
        remove => eventInterceptor.MessageReceived -= value;
    }

    public event EventHandler<RemoteDisconnectedEventArgs> RemoteDisconnected
    {
        add => eventInterceptor.RemoteDisconnected += value;
        remove => eventInterceptor.RemoteDisconnected -= value;
    }

    public event EventHandler<ConnectionRejectedEventArgs> ConnectionRejected
    {
        add => eventInterceptor.ConnectionRejected += value;
        remove => eventInterceptor.ConnectionRejected -= value;
    }

    public event EventHandler<ConnectionUnacknowledgedEventArgs> ConnectionUnacknowledged
    {
        add => eventInterceptor.ConnectionUnacknowledged += value;
        remove => eventInterceptor.ConnectionUnacknowledged -= value;
    }

    public event EventHandler<PresentationStartedEventArgs> PresentationStarted
    {
        add => eventInterceptor.PresentationStarted += value;
        remove => eventInterceptor.PresentationStarted -= value;
    }

    public event EventHandler<PresentationStoppedEventArgs> PresentationStopped
    {
        add => eventInterceptor.PresentationStopped += value;
        remove => eventInterceptor.PresentationStopped -= value;
    }

    /// <summary>
    /// The participant and speaker list events are asynchronous, and each is forwarded unchanged to
    /// the interceptor.
    /// </summary>
    public event AsyncEventHandler<ParticipantsUpdatedEventArgs> ParticipantsUpdated
    {
        add => eventInterceptor.ParticipantsUpdated += value;
        remove => eventInterceptor.ParticipantsUpdated -= value;
    }

    public event AsyncEventHandler<SpeakerParticipantsUpdatedEventArgs> SpeakerParticipantsUpdated
    {
        add => eventInterceptor.SpeakerParticipantsUpdated += value;
        remove => eventInterceptor.SpeakerParticipantsUpdated -= value;
    }

    public event AsyncEventHandler<ParticipantRefreshedEventArgs> ParticipantRefreshed
    {
        add => eventInterceptor.ParticipantRefreshed += value;
        remove => eventInterceptor.ParticipantRefreshed -= value;
    }

    public event AsyncEventHandler<ParticipantCreatedEventArgs> ParticipantCreated
    {
        add => eventInterceptor.ParticipantCreated += value;
        remove => eventInterceptor.ParticipantCreated -= value;
    }

    public event AsyncEventHandler<ParticipantDeletedEventArgs> ParticipantDeleted
    {
        add => eventInterceptor.ParticipantDeleted += value;
        remove => eventInterceptor.ParticipantDeleted -= value;
    }

    /// <summary>
    /// RoomPreTransferred is asynchronous while the matching RoomPostTransferred is a plain
    /// EventHandler, so the two transfer phases need differently shaped handlers.
    /// </summary>
    public event AsyncEventHandler<RoomPreTransferredEventArgs> RoomPreTransferred
    {
        add => eventInterceptor.RoomPreTransferred += value;
        remove => eventInterceptor.RoomPreTransferred -= value;
    }

    public event EventHandler<RoomPostTransferredEventArgs> RoomPostTransferred
    {
        add => eventInterceptor.RoomPostTransferred += value;
        remove => eventInterceptor.RoomPostTransferred -= value;
    }

    /// <summary>
    /// These are device notifications, and the singular and plural audio-level events are separate
    /// interceptor events with different argument types, so a handler on one does not receive the
    /// other.
    /// </summary>
    public event EventHandler<DeviceErrorEventArgs> DeviceError
    {
        add => eventInterceptor.DeviceError += value;
        remove => eventInterceptor.DeviceError -= value;
    }

    public event EventHandler<DevicesUpdatedEventArgs> DevicesUpdated
    {
        add => eventInterceptor.DevicesUpdated += value;
        remove => eventInterceptor.DevicesUpdated -= value;
    }

    public event EventHandler<DeviceAudioLevelChangedEventArgs> DeviceAudioLevelChanged
    {
        add => eventInterceptor.DeviceAudioLevelChanged += value;
        remove => eventInterceptor.DeviceAudioLevelChanged -= value;
    }

    public event EventHandler<DeviceAudioLevelsChangedEventArgs> DeviceAudioLevelsChanged
    {
        add => eventInterceptor.DeviceAudioLevelsChanged += value;
        remove => eventInterceptor.DeviceAudioLevelsChanged -= value;
    }

    /// <summary>
    /// Unmute approval uses a bool result type argument, unlike AudioMuteStateChanged below, which
    /// is a plain notification.
    /// </summary>
    public event AsyncEventHandler<bool, AudioUnmuteApprovalRequestedEventArgs> AudioUnmuteApprovalRequested
    {
        add => eventInterceptor.AudioUnmuteApprovalRequested += value;
        remove => eventInterceptor.AudioUnmuteApprovalRequested -= value;
    }

    public event EventHandler<AudioMuteStateChangedEventArgs> AudioMuteStateChanged
    {
        add => eventInterceptor.AudioMuteStateChanged += value;
        remove => eventInterceptor.AudioMuteStateChanged -= value;
    }

    /// <summary>
    /// The three frame events share VideoFrameArrivedEventArgs but are separate events for self
    /// view, main video and presentation, so a handler must be attached to each stream it wants.
    /// </summary>
    public event AsyncEventHandler<VideoFrameArrivedEventArgs> SelfVideoFrameArrived
    {
        add => eventInterceptor.SelfVideoFrameArrived += value;
        remove => eventInterceptor.SelfVideoFrameArrived -= value;
    }

    public event AsyncEventHandler<VideoFrameArrivedEventArgs> MainVideoFrameArrived
    {
        add => eventInterceptor.MainVideoFrameArrived += value;
        remove => eventInterceptor.MainVideoFrameArrived -= value;
    }

    public event AsyncEventHandler<VideoFrameArrivedEventArgs> PresoVideoFrameArrived
    {
        add => eventInterceptor.PresoVideoFrameArrived += value;
        remove => eventInterceptor.PresoVideoFrameArrived -= value;
    }

    /// <summary>
    /// Version uses a two-type-argument EventHandler with bool first, not
    /// System.EventHandler&lt;T&gt;, so its handler signature differs from the other plain events.
    /// </summary>
    public event EventHandler<bool, VersionEventArgs> Version
    {
        add => eventInterceptor.Version += value;
        remove => eventInterceptor.Version -= value;
    }

    /// <summary>
    /// Its result type is SecureString? from System.Security, which is why that namespace is
    /// imported, and the type allows a null result.
    /// </summary>
    public event AsyncEventHandler<SecureString?, StorageValueGetEventArgs> StorageValueGet
    {
        add => eventInterceptor.StorageValueGet += value;
        remove => eventInterceptor.StorageValueGet -= value;
    }

    /// <summary>
    /// StorageValueSet carries bool as its handler's result type argument.
    /// </summary>
    public event AsyncEventHandler<bool, StorageValueSetEventArgs> StorageValueSet
    {
        add => eventInterceptor.StorageValueSet += value;
        remove => eventInterceptor.StorageValueSet -= value;
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Disposes the interceptor first and then suppresses the finalizer, so the finalizer does
        // not run later.
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing">
    /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
    /// </param>
    protected virtual void Dispose(bool disposing)
    {
        // Only the explicit Dispose path disposes the interceptor, and because the caller supplied
        // it, any other holder loses it as well; calling Dispose again disposes it again.
        if (disposing)
        {
            eventInterceptor.Dispose();
        }
    }
}
