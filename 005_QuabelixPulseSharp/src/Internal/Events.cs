/*
 * Defines immutable event payloads. Each is an EventArgs subclass that stores its
 * primary-constructor arguments once in get-only properties. The payloads cover sign-in prompts
 * (SSO, TLS approval, PIN), connection and registration state, progress and failures, calls,
 * conference state and participants, messages, devices and audio, storage and executed actions. No
 * payload checks its arguments, so a null passed in is exposed unchanged. Failure payloads carry
 * the native PulseErrorType, while state payloads use the Api domain enums.
 */
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Security;

namespace Quabelix.PulseSharp.Internal
{
    public class SsoProviderSelectedEventArgs(string name) : EventArgs
    {
        public string Name { get; } = name;
    }

    /// <summary>
    /// Plural form of the single-provider payload. Names is the list instance given, not a copy, so
    /// later changes to that list show through it.
    /// </summary>
    public class SsoProvidersSelectedEventArgs(IList<string> names) : EventArgs
    {
        public IList<string> Names { get; } = names;
    }

    public class SsoTokenRequestEventArgs(Uri url, bool reconnecting) : EventArgs
    {
        public Uri Url { get; } = url;
        public bool Reconnecting { get; } = reconnecting;
    }

    public class TlsApprovalRequestedEventArgs(string host, string reason) : EventArgs
    {
        public string Host { get; } = host;
        public string Reason { get; } = reason;
    }

    public class PinCodeRequestedEventArgs(bool pinRequired) : EventArgs
    {
        public bool PinRequired { get; } = pinRequired;
    }

    public class ConnectionChangedEventArgs(ConnectionState state, ConnectionType type) : EventArgs
    {
        public ConnectionState State { get; } = state;
        public ConnectionType Type { get; } = type;
    }

    public class ConnectionProgressedEventArgs(float value, string description) : EventArgs
    {
        public float Value { get; } = value;
        public string Description { get; } = description;
    }

    public class ConnectionAbortedEventArgs(string errorMessage) : EventArgs
    {
        public string ErrorMessage { get; } = errorMessage;
    }

    public class RegistrationAbortedEventArgs(string errorMessage) : EventArgs
    {
        public string ErrorMessage { get; } = errorMessage;
    }

    /// <summary>
    /// This payload, RegistrationFailed and OperationFailed name the native PulseErrorType by its
    /// full name rather than a domain enum. ToErrorString in PulseErrorTypeExtensions can turn that
    /// value into text.
    /// </summary>
    public class ConnectionFailedEventArgs(Quabelix.PulseSharp.NativeEnums.PulseErrorType errorType, string errorMessage) : EventArgs
    {
        public Quabelix.PulseSharp.NativeEnums.PulseErrorType ErrorType { get; } = errorType;
        public string ErrorMessage { get; } = errorMessage;
    }

    public class RegistrationFailedEventArgs(Quabelix.PulseSharp.NativeEnums.PulseErrorType errorType, string errorMessage) : EventArgs
    {
        public Quabelix.PulseSharp.NativeEnums.PulseErrorType ErrorType { get; } = errorType;
        public string ErrorMessage { get; } = errorMessage;
    }

    public class OperationFailedEventArgs(Quabelix.PulseSharp.NativeEnums.PulseErrorType errorType, string errorMessage) : EventArgs
    {
        public Quabelix.PulseSharp.NativeEnums.PulseErrorType ErrorType { get; } = errorType;
        public string ErrorMessage { get; } = errorMessage;
    }

    /// <summary>
    /// Reuses ConnectionState for registration, so a single enum describes both connection and
    /// registration. NextReconnectSeconds is unsigned and cannot be negative.
    /// </summary>
    public class RegistrationChangedEventArgs(ConnectionState state, ulong nextReconnectSeconds) : EventArgs
    {
        public ConnectionState State { get; } = state;
        public ulong NextReconnectSeconds { get; } = nextReconnectSeconds;
    }

    public class RegistrationProgressedEventArgs(float value, string description) : EventArgs
    {
        public float Value { get; } = value;
        public string Description { get; } = description;
    }

    /// <summary>
    /// All five call payloads wrap the same IncomingCall type, so handlers tell the call stage
    /// apart only by which args class arrives.
    /// </summary>
    public class CallIncomingEventArgs(IncomingCall incomingCall) : EventArgs
    {
        public IncomingCall IncomingCall { get; } = incomingCall;
    }

    public class CallAcceptedEventArgs(IncomingCall incomingCall) : EventArgs
    {
        public IncomingCall IncomingCall { get; } = incomingCall;
    }

    public class CallDeclinedEventArgs(IncomingCall incomingCall) : EventArgs
    {
        public IncomingCall IncomingCall { get; } = incomingCall;
    }

    public class CallEstablishedEventArgs(IncomingCall incomingCall) : EventArgs
    {
        public IncomingCall IncomingCall { get; } = incomingCall;
    }

    public class CallMissedEventArgs(IncomingCall incomingCall) : EventArgs
    {
        public IncomingCall IncomingCall { get; } = incomingCall;
    }

    public class ConferenceUpdatedEventArgs(ConferenceStatus status) : EventArgs
    {
        public ConferenceStatus Status { get; } = status;
    }

    public class LayoutUpdatedEventArgs(ConferenceLayout layout) : EventArgs
    {
        public ConferenceLayout Layout { get; } = layout;
    }

    /// <summary>
    /// The parameters uid and sender surface as SenderUid and SenderName. The positional order is
    /// uid, sender, message, mimeType, direct.
    /// </summary>
    public class MessageReceivedEventArgs(Guid uid, string sender, string message, string mimeType, bool direct) : EventArgs
    {
        public Guid SenderUid { get; } = uid;
        public string SenderName { get; } = sender;
        public string Message { get; } = message;
        public string MimeType { get; } = mimeType;
        public bool Direct { get; } = direct;
    }

    public class RemoteDisconnectedEventArgs(string reason) : EventArgs
    {
        public string Reason { get; } = reason;
    }

    public class ConnectionRejectedEventArgs(string reason) : EventArgs
    {
        public string Reason { get; } = reason;
    }

    public class ConnectionUnacknowledgedEventArgs(string reason) : EventArgs
    {
        public string Reason { get; } = reason;
    }

    public class PresentationStartedEventArgs(string presenterName) : EventArgs
    {
        public string PresenterName { get; } = presenterName;
    }

    /// <summary>
    /// Carries no data, because raising the event is the whole signal. RoomPostTransferred,
    /// DevicesUpdated and AudioUnmuteApprovalRequested are empty in the same way.
    /// </summary>
    public class PresentationStoppedEventArgs() : EventArgs
    {
    }

    /// <summary>
    /// Stores the given list reference, so handlers see whatever the raiser later does to that
    /// list. The speaker variant below behaves the same way.
    /// </summary>
    public class ParticipantsUpdatedEventArgs(IList<ConferenceParticipant> participants) : EventArgs
    {
        public IList<ConferenceParticipant> Participants { get; } = participants;
    }

    public class SpeakerParticipantsUpdatedEventArgs(IList<SpeakerParticipant> participants) : EventArgs
    {
        public IList<SpeakerParticipant> Participants { get; } = participants;
    }

    public class ParticipantRefreshedEventArgs(ConferenceParticipant participant) : EventArgs
    {
        public ConferenceParticipant Participant { get; } = participant;
    }

    /// <summary>
    /// Created and Deleted carry only the Guid, unlike ParticipantRefreshed, which carries the
    /// whole participant.
    /// </summary>
    public class ParticipantCreatedEventArgs(Guid uid) : EventArgs
    {
        public Guid Uid { get; } = uid;
    }

    public class ParticipantDeletedEventArgs(Guid uid) : EventArgs
    {
        public Guid Uid { get; } = uid;
    }

    public class RoomPreTransferredEventArgs(string roomName) : EventArgs
    {
        public string RoomName { get; } = roomName;
    }

    public class RoomPostTransferredEventArgs() : EventArgs
    {
    }

    public class VideoFrameArrivedEventArgs(VideoFrame frame) : EventArgs
    {
        public VideoFrame Frame { get; } = frame;
    }

    /// <summary>
    /// Devices are identified by a uint here, not by a Guid like participants are.
    /// </summary>
    public class DeviceErrorEventArgs(uint deviceUid, Quabelix.PulseSharp.NativeEnums.PulseErrorType error) : EventArgs
    {
        public uint DeviceUid { get; } = deviceUid;
        public Quabelix.PulseSharp.NativeEnums.PulseErrorType Error { get; } = error;
    }

    public class DevicesUpdatedEventArgs() : EventArgs
    {
    }

    public class DeviceAudioLevelChangedEventArgs(AudioActivity level) : EventArgs
    {
        public AudioActivity Level { get; } = level;
    }

    public class DeviceAudioLevelsChangedEventArgs(IList<AudioActivity> levels) : EventArgs
    {
        public IList<AudioActivity> Levels { get; } = levels;
    }

    public class AudioUnmuteApprovalRequestedEventArgs() : EventArgs
    {
    }

    /// <summary>
    /// Two separate flags, so audio can be muted by the client, by the server, by both or by
    /// neither.
    /// </summary>
    public class AudioMuteStateChangedEventArgs(bool clientMuted, bool serverMuted) : EventArgs
    {
        public bool ClientMuted { get; } = clientMuted;
        public bool ServerMuted { get; } = serverMuted;
    }

    public class VersionEventArgs(InfinityVersion serverVersion) : EventArgs
    {
        public InfinityVersion ServerVersion { get; } = serverVersion;
    }

    /// <summary>
    /// A get request carries only the key. The Set payload below adds the value.
    /// </summary>
    public class StorageValueGetEventArgs(string key) : EventArgs
    {
        public string Key { get; } = key;
    }

    /// <summary>
    /// Value is the caller's SecureString instance, not a copy, so disposing it elsewhere also
    /// affects handlers. ToPlainString in SecureStringExtensions reads it as a string.
    /// </summary>
    public class StorageValueSetEventArgs(string key, SecureString value) : EventArgs
    {
        public string Key { get; } = key;
        public SecureString Value { get; } = value;
    }

    /// <summary>
    /// Arguments and Result are untyped objects, so handlers must cast them and handle null
    /// themselves, because nothing here validates them.
    /// </summary>
    public class ActionExecutedEventArgs(string action, IDictionary<string, object> arguments, object result) : EventArgs
    {
        public string Action { get; } = action;
        public IDictionary<string, object> Arguments { get; } = arguments;
        public object Result { get; } = result;
    }
}
