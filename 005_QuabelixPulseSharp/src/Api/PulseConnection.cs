using System;
using System.Linq;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Internal;
using Quabelix.PulseSharp.Internal.Extensions;

using NativeStructs = Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.Api
{
    /// <summary>
    /// Connection to a conference.
    /// </summary>
    public class PulseConnection : IDisposable
    {
        /// <summary>
        /// Shared native client; disposing this connection disposes the client as well.
        /// </summary>
        private readonly PulseClient client;

        /// <summary>
        /// Creates a new <see cref="PulseConnection"/> instance.
        /// </summary>
        /// <param name="client"><see cref="PulseClient"/> to use.</param>
        public PulseConnection(PulseClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Destroys the <see cref="PulseConnection"/> instance.
        /// </summary>
        ~PulseConnection() => Dispose(false);

        /// <inheritdoc/>
        public void Dispose()
        {
            // Suppressing finalization after explicit disposal keeps the finalizer from running
            // Dispose(false) later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Setup or initialize optional features<br/>
        /// When preferred feature are disabled, they may remain unavailable throughout the connection.<br/>
        /// Should due to poor connectivity or other reasons we loose connection to a conferencing system,<br/>
        /// media processing must continue and therefore media related to preferred options will not be available for use even after a reconnect has succeeded.
        /// </summary>
        /// <param name="infinity">Whether to preserve the Infinity Client API feature</param>
        /// <param name="media">Whether to preserve the native media feature</param>
        public void Setup(bool infinity, bool media)
        {
            // Each feature is initialised only when requested; a feature left out here may stay
            // unavailable even after reconnecting.
            if (infinity)
                client.InitInfinity();
            if (media)
                client.InitMedia();
        }

        /// <summary>
        /// Connect to a conferencing system identity.<br/>
        /// Connect using a conference alias and pin given as part of the details data structure.<br/>
        /// <i>On success, PulseSSO_SSOComplete event will be received when completely connected to the conferencing system.</i>
        /// </summary>
        /// <param name="connection">The connection information to use.</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult InitOpen(SipConnection connection)
        {
            // Rejects null before any native call is made.
            ArgumentNullException.ThrowIfNull(connection, nameof(connection));
            var code = client.RequestConnect(connection);
            return new ActionResult(code);
        }

        /// <summary>
        /// Disconnect from a conferencing system.<br/>
        /// <i>On success, PulseSSO_SSOComplete event will be received when completely disconnected from the conferencing system.</i>
        /// </summary>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult InitClose()
        {
            var code = client.RequestDisconnect();
            return new ActionResult(code);
        }

        /// <summary>
        /// Abort connection or disconnection in progress.<br/>
        /// <i>On success, PulseSSO_SSOComplete event will be received when completely disconnected from the conferencing system.</i>
        /// </summary>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult InitAbort()
        {
            var code = client.RequestAbortConnection();
            return new ActionResult(code);
        }

        /// <summary>
        /// Set user agent string advertised to remote conference participant.<br/>
        /// </summary>
        /// <param name="userAgent">The user agent string to send</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult SetUserAgent(string userAgent)
        {
            var code = client.SetUserAgent(userAgent);
            return new ActionResult(code);
        }

        /// <summary>
        /// Get the target media average bit rate set using <see cref="SetBandWidth(uint)"/> method.<br/>
        /// This method is not suited to continuously poll video encoder using bit rates, use audio/video encoding statistic for that purpose instead.<br/>
        /// Instead, this method may be polled to adjust encoder targets, when variation over time for video encoder bitrate has been acceptably stable over some time.
        /// </summary>
        /// <returns>The encoder target bit rate in kbps for video media, returns 0 in case of error.</returns>
        public uint GetBandWidth()
        {
            // A return of 0 means an error, not a zero rate.
            return client.GetBitRate();
        }

        /// <summary>
        /// Overwrites a previously set maximum outgoing encode bit rate, a request to send media renegotiation will automatically be sent, requesting the new maximum bit rate set.<br/>
        /// To be reset for each new call to <see cref="InitOpen(SipConnection)"/>.<br/>
        /// Therefore this function should only be called on a valid conference call (successful call to <see cref="InitOpen(SipConnection)"/>).<br/>
        /// In case of a renegotiation request with a different encoding bit rate requires an exchange of parameters with the conferencing system.<br/>
        /// This request can succeed in setting a sending bit rate, but regardless of the outgoing encoding bit rate, if the conferencing system indicates<br/>
        /// and you are not able to receive at that rate, it will automatically be limited to what can be received.<br/>
        /// Because the automatic handling of renegotiating bit size and automatically limit encoding sizes, it is recommended not to call this function more then needed.
        /// </summary>
        /// <param name="maxTKbps">Maximum encoding rate to be used, used from next negotiation/conference start</param>
        public void SetBandWidth(uint maxTKbps)
        {
            // Takes effect from the next negotiation and has to be set again for every new
            // InitOpen.
            client.SetBitRate(maxTKbps);
        }

        /// <summary>
        /// Gets information-specific conference.
        /// </summary>
        /// <returns>A <see cref="ConferenceInfo"/> describing result of the operation.</returns>
        public ConferenceInfo GetInfo()
        {
            // Passed by reference, so the native side fills this struct in place.
            var nativeSessionInfo = new NativeStructs.PulseSessionInfo();
            var code = client.GetConferenceInfo(ref nativeSessionInfo);

            if (code == PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS)
            {
                // The service type is only queried once the session info has been read
                // successfully.
                var serviceType = default(PulseSharp.NativeEnums.PulseConferenceServiceType);
                var serviceCode = client.GetServiceType(ref serviceType);
                if (serviceCode != PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS)
                {
                    // Failing to get the service type makes the whole result null, so callers
                    // never see partial info.
                    return null;
                }

                return new ConferenceInfo(
                    nativeSessionInfo.conference_server,
                    nativeSessionInfo.conference_alias,
                    nativeSessionInfo.conference_name,
                    serviceType);
            }

            // Null means the native call failed, not that no conference exists.
            return null;
        }

        /// <summary>
        /// Checks if chat is enabled for current conference.
        /// </summary>
        /// <returns>true if chat is enabled, false otherwise</returns>
        public bool GetChatEnabled()
        {
            bool chatEnabled = false;
            // Evaluation stops at the first false, so a failed query reads as chat disabled.
            return client.GetChatEnabled(ref chatEnabled) == PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS && chatEnabled;
        }

        /// <summary>
        /// Gets information about the current conference state.
        /// </summary>
        /// <returns>A <see cref="ConferenceStatus"/> describing result of the operation.</returns>
        public ConferenceStatus GetStatus()
        {
            // Passed by reference, so the native side fills this struct in place.
            var nativeConferenceStatus = new NativeStructs.PulseConferenceControlConferenceStatus();
            var code = client.GetConferenceStatus(ref nativeConferenceStatus);

            if (code == PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS)
                return new ConferenceStatus(nativeConferenceStatus);
            // Null means the status query failed.
            return null;
        }

        /// <summary>
        /// Gets media statistics for MAIN session.
        /// </summary>
        /// <returns>A <see cref="MediaStatistics"/> containing current negotiated media statistics, or null if no values are available.</returns>
        public MediaStatistics GetStatistics()
        {
            var nativeMediaStats = client.GetMediaStats();
            // No statistics available gives null rather than an empty object.
            if (!nativeMediaStats.HasValue)
                return null;

            return new MediaStatistics(nativeMediaStats.Value);
        }

        /// <summary>
        /// Gets participant/user information for current conference.
        /// </summary>
        /// <returns>A <see cref="ParticipantInfo"/> describing result of the operation.</returns>
        public ParticipantInfo GetParticipantInfo()
        {
            var uidCode = client.GetConferenceParticipant(out var conferenceParticipant);
            // Both the participant and the role query must succeed; the role query is skipped if
            // the first one fails.
            if (uidCode == PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS && client.GetConferenceRole(out var conferenceRole) == PulseSharp.NativeEnums.PulseErrorType.PULSE_SUCCESS)
                return new ParticipantInfo(conferenceParticipant, conferenceRole.ToConferenceRole());

            return null;
        }

        /// <summary>
        /// Releases all resources used by the current instance of <see cref="PulseConnection"/>.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The client is only disposed on explicit Dispose, never from the finalizer.
                client.Dispose();
            }
        }
    }
}
