using System.Security;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.Internal
{
    /// <summary>
    /// The native client shared by the Api facades: it calls the native library and raises the
    /// engine's events.
    /// </summary>
    public class PulseClient : IDisposable
    {
        public PulseClient(ILoggerFactory loggerFactory)
        {
            throw new NotImplementedException();
        }

        #region --- Events ------------------------------------------------------------------------

        public event AsyncEventHandler<bool, SsoProviderSelectedEventArgs> SsoRegistrationProviderSelected;
        public event AsyncEventHandler<bool, SsoProviderSelectedEventArgs> SsoRegistrationProviderReselected;
        public event AsyncEventHandler<bool, SsoProviderSelectedEventArgs> SsoConferenceProviderSelected;
        public event AsyncEventHandler<string, SsoProvidersSelectedEventArgs> SsoRegistrationProvidersSelected;
        public event AsyncEventHandler<string, SsoProvidersSelectedEventArgs> SsoRegistrationProvidersReselected;
        public event AsyncEventHandler<string, SsoProvidersSelectedEventArgs> SsoConferenceProvidersSelected;
        public event AsyncEventHandler<string, SsoTokenRequestEventArgs> SSOTokenRequest;
        public event AsyncEventHandler<bool, TlsApprovalRequestedEventArgs> TlsApprovalRequested;
        public event AsyncEventHandler<PinCodeResponse, PinCodeRequestedEventArgs> PinCodeRequested;
        public event EventHandler<ConnectionProgressedEventArgs> ConnectionProgressed;
        public event EventHandler<ConnectionAbortedEventArgs> ConnectionAborted;
        public event EventHandler<RegistrationAbortedEventArgs> RegistrationAborted;
        public event EventHandler<ConnectionFailedEventArgs> ConnectionFailed;
        public event EventHandler<RegistrationFailedEventArgs> RegistrationFailed;
        public event EventHandler<OperationFailedEventArgs> OperationFailed;
        public event EventHandler<RegistrationChangedEventArgs> RegistrationChanged;
        public event EventHandler<RegistrationProgressedEventArgs> RegistrationProgressed;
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
        public event AsyncEventHandler<SecureString, StorageValueGetEventArgs> StorageValueGet;
        public event AsyncEventHandler<bool, StorageValueSetEventArgs> StorageValueSet;
        public event EventHandler<ActionExecutedEventArgs> ActionExecuted;

        #endregion

        #region --- Set-up ------------------------------------------------------------------------

        public IReadOnlyList<PulseMediaDevice> MediaDevices => throw new NotImplementedException();

        public void InitInfinity() => throw new NotImplementedException();

        public void InitMedia() => throw new NotImplementedException();

        public PulseErrorType SetUserAgent(string userAgent) => throw new NotImplementedException();

        #endregion

        #region --- Connection --------------------------------------------------------------------

        public PulseErrorType RequestConnect(SipConnection connection) => throw new NotImplementedException();

        public PulseErrorType RequestDisconnect() => throw new NotImplementedException();

        public PulseErrorType RequestAbortConnection() => throw new NotImplementedException();

        public uint GetBitRate() => throw new NotImplementedException();

        public void SetBitRate(uint maxKbps) => throw new NotImplementedException();

        internal PulseErrorType GetConferenceInfo(ref PulseSessionInfo info) => throw new NotImplementedException();

        public PulseErrorType GetServiceType(ref PulseConferenceServiceType type) => throw new NotImplementedException();

        public PulseErrorType GetChatEnabled(ref bool enabled) => throw new NotImplementedException();

        public PulseErrorType GetConferenceStatus(ref PulseConferenceControlConferenceStatus status) => throw new NotImplementedException();

        public PulseMediaStats? GetMediaStats() => throw new NotImplementedException();

        public PulseErrorType GetConferenceParticipant(out Guid uid) => throw new NotImplementedException();

        internal PulseErrorType GetConferenceRole(out PulseConferenceRole role) => throw new NotImplementedException();

        #endregion

        #region --- Conference control ------------------------------------------------------------

        public PulseErrorType SwitchBuzz(bool raised) => throw new NotImplementedException();

        public PulseErrorType SwitchLock(bool locked) => throw new NotImplementedException();

        public PulseErrorType SendMessage(string message, Guid? uid) => throw new NotImplementedException();

        public PulseErrorType GetParticipants(out List<ConferenceParticipant> participants) => throw new NotImplementedException();

        public PulseErrorType SortParticipants(PulseParticipantListSortingConfig config) => throw new NotImplementedException();

        public PulseErrorType UnlockParticipant(Guid uid) => throw new NotImplementedException();

        public PulseErrorType DisconnectParticipants() => throw new NotImplementedException();

        public PulseErrorType DisconnectParticipant(Guid uid) => throw new NotImplementedException();

        public PulseErrorType MuteGuests(bool mute) => throw new NotImplementedException();

        public PulseErrorType MuteParticipantAudio(Guid uid, bool mute) => throw new NotImplementedException();

        public PulseErrorType MuteParticipantVideo(Guid uid, bool mute) => throw new NotImplementedException();

        public PulseErrorType SetGuestsCanUnmute(bool allow) => throw new NotImplementedException();

        public PulseErrorType ClearBuzzParticipant(Guid uid) => throw new NotImplementedException();

        public PulseErrorType SpotlightParticipant(Guid uid, bool spotlight) => throw new NotImplementedException();

        internal PulseErrorType ChangeParticipantRole(Guid uid, PulseConferenceRole role) => throw new NotImplementedException();

        public PulseErrorType SendDtmfToParticipant(string digits, Guid? uid) => throw new NotImplementedException();

        public PulseErrorType SetPresentationInMix(bool presentationInMix) => throw new NotImplementedException();

        public PulseErrorType SetAspectRatio(uint width, uint height) => throw new NotImplementedException();

        internal PulseErrorType SetMainRotation(PulseMediaRotation rotation) => throw new NotImplementedException();

        internal PulseErrorType SetPresentationRotation(PulseMediaRotation rotation) => throw new NotImplementedException();

        public PulseErrorType GetLayoutSvgs(out List<ConferenceLayoutSvg> layouts) => throw new NotImplementedException();

        internal PulseErrorType TransformLayout(PulseConferenceControlTransformLayoutRequest request) => throw new NotImplementedException();

        #endregion

        #region --- Data sessions and video handles -----------------------------------------------

        public PulseErrorType CreateDataSession(PulseMediaContent content, PulseMediaDirection direction, string caps) => throw new NotImplementedException();

        public PulseErrorType DestroyDataSession(PulseMediaContent content, PulseMediaDirection direction) => throw new NotImplementedException();

        public PulseErrorType SwitchParticipantFloor(bool take) => throw new NotImplementedException();

        public PulseErrorType WriteFrame(VideoFrame frame, PulseMediaContent content) => throw new NotImplementedException();

        public VideoFrame? ReadFrame(PulseMediaContent content) => throw new NotImplementedException();

        public nint CreateVideoHandle(PulseMediaContent content, int width, int height, ulong color) => throw new NotImplementedException();

        public PulseErrorType ResizeVideoHandle(nint handle, int width, int height) => throw new NotImplementedException();

        public PulseErrorType ReleaseVideoHandle(PulseMediaContent content, nint handle) => throw new NotImplementedException();

        #endregion

        #region --- Devices -----------------------------------------------------------------------

        public void CreateDeviceSession(MediaDevice device) => throw new NotImplementedException();

        public void DestroyDeviceSession(MediaDevice device) => throw new NotImplementedException();

        public void MuteDevice(MediaDevice device, bool mute) => throw new NotImplementedException();

        public void ConnectDesktopAudio(uint? processId) => throw new NotImplementedException();

        public void DisconnectDesktopAudio() => throw new NotImplementedException();

        public void ConnectDesktopVideo(uint handle, PulseDesktopVideoType type) => throw new NotImplementedException();

        public void DisconnectDesktopVideo() => throw new NotImplementedException();

        public void ListenDeviceLevel(PulseMediaDirection direction, uint audioRange, bool listen) => throw new NotImplementedException();

        #endregion

        #region --- Registration and directory ----------------------------------------------------

        public PulseErrorType RequestRegister(Registration registration) => throw new NotImplementedException();

        public PulseErrorType RequestDeregister() => throw new NotImplementedException();

        public PulseErrorType QueryAlias(string query, out PulseRegistrationAlias[] aliases) => throw new NotImplementedException();

        public PulseErrorType QueryDisplayName(out string? displayName) => throw new NotImplementedException();

        public PulseErrorType QueryConnectedServer(out string? server) => throw new NotImplementedException();

        #endregion

        public void Dispose() => throw new NotImplementedException();
    }
}
