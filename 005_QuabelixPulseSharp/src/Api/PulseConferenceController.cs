using System;
using System.Collections.Generic;
using System.Linq;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal;
using Quabelix.PulseSharp.Internal.Extensions;

namespace Quabelix.PulseSharp.Api
{
    /// <summary>
    /// A Controller for interacting with and monitoring Conference.
    /// </summary>
    public class PulseConferenceController : IDisposable
    {
        /// <summary>
        /// Shared native client; this controller disposes it, so other wrappers holding the same
        /// client lose it too.
        /// </summary>
        private readonly PulseClient client;

        /// <summary>
        /// Creates a new <see cref="PulseConferenceController"/> instance.
        /// </summary>
        /// <param name="client"><see cref="PulseClient"/> to use.</param>
        public PulseConferenceController(PulseClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Destroys the <see cref="PulseConferenceController"/> instance.
        /// </summary>
        ~PulseConferenceController() => Dispose(false);

        /// <inheritdoc/>
        public void Dispose()
        {
            // Suppressing finalization after explicit disposal keeps the finalizer from running
            // Dispose(false) later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Raises your hand in a conference
        /// </summary>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult RaiseHand() => new ActionResult(client.SwitchBuzz(true));

        /// <summary>
        /// Lowers your hand in a conference
        /// </summary>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult LowerHand() => new ActionResult(client.SwitchBuzz(false));

        /// <summary>
        /// Locks conference
        /// </summary>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult LockMeeting() => new ActionResult(client.SwitchLock(true));

        /// <summary>
        /// Unlocks conference
        /// </summary>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult UnLockMeeting() => new ActionResult(client.SwitchLock(false));

        /// <summary>
        /// Sends a message<br/>
        /// • In chat mixers, a null uid ensures the message is broadcast to everyone in the conference.<br/>
        /// • In chat mixers, specifying a uid sends a private message to a specific participant.<br/>
        /// • In talk mixers, this function does nothing.<br/>
        /// </summary>
        /// <param name="message">A text message to send</param>
        /// <param name="uid">The participant to send the message to.</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult SendMessage(string message, Guid? uid) => new ActionResult(client.SendMessage(message, uid));

        /// <summary>
        /// Fetches a list of participants in the current conference. Note that <see cref="ConferenceParticipant"/> contains references to unmanaged memory<br/>
        /// and therefore should not be used outside the body of this function<br/>
        /// and should not conceptually be retained (it will have a lifetime of the next time this function is  called only).
        /// </summary>
        /// <returns>An <see cref="ActionResult{T}"/> with a list <see cref="ConferenceParticipant"/> describing result of the operation.</returns>
        public ActionResult<List<ConferenceParticipant>> GetParticipants()
        {
            // The returned participants reference unmanaged memory that the next call replaces, so
            // read them before calling again.
            var code = client.GetParticipants(out var list);
            // The list is returned together with the code whatever the code is, so check the code
            // before using the list.
            return new ActionResult<List<ConferenceParticipant>>(code, list);
        }

        /// <summary>
        /// Sorts the list of participants as it is in the mixer.
        /// </summary>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult SortParticipants() =>
            new ActionResult(client.SortParticipants(default(PulseSharp.NativeStructs.PulseParticipantListSortingConfig)));

        /// <summary>
        /// Admits a participant that is in the mixer's lobby.
        /// </summary>
        /// <param name="uid">A unique participant ID.</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult AdmitParticipant(Guid uid) => new ActionResult(client.UnlockParticipant(uid));

        /// <summary>
        /// Disconnects all participants in the conference.
        /// </summary>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult DisconnectParticipants() => new ActionResult(client.DisconnectParticipants());

        /// <summary>
        /// Disconnects a participant.
        /// </summary>
        /// <param name="uid">A unique participant ID.</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult DisconnectParticipant(Guid uid) => new ActionResult(client.DisconnectParticipant(uid));

        /// <summary>
        /// Mute or unmute all participants (except hosts) in a conference<br/>
        /// Will also mute specifically unmuted participants.
        /// </summary>
        /// <param name="mute">true to mute, false to unmute</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult MuteParticipants(bool mute) => new ActionResult(client.MuteGuests(mute));

        /// <summary>
        /// Request audio mute or unmute for a specific participant.
        /// </summary>
        /// <param name="uid">A unique participant ID.</param>
        /// <param name="mute">true to mute, false to unmute</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult MuteParticipantAudio(Guid uid, bool mute) => new ActionResult(client.MuteParticipantAudio(uid, mute));

        /// <summary>
        /// Request video mute or unmute for a specific participant.
        /// </summary>
        /// <param name="uid">A unique participant ID.</param>
        /// <param name="mute">true to mute, false to unmute</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult MuteParticipantVideo(Guid uid, bool mute) => new ActionResult(client.MuteParticipantVideo(uid, mute));

        /// <summary>
        /// Allow participants (except hosts) to unmute themselves if they are muted.
        /// </summary>
        /// <param name="allow">true to allow, false to prevent</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult AllowParticipantsToUnmute(bool allow) => new ActionResult(client.SetGuestsCanUnmute(allow));

        /// <summary>
        /// Clears a raised hand from a conference participant.
        /// </summary>
        /// <param name="uid">A unique participant ID.</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult LowerParticipantHand(Guid uid) => new ActionResult(client.ClearBuzzParticipant(uid));

        /// <summary>
        /// Spotlights a specific conference participant.
        /// </summary>
        /// <param name="uid">A unique participant ID.</param>
        /// <param name="spotlight">true to spotlight, false to hide spotlight</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult SpotlightParticipant(Guid uid, bool spotlight) => new ActionResult(client.SpotlightParticipant(uid, spotlight));

        /// <summary>
        /// Changes the role of a specific participant.
        /// </summary>
        /// <param name="uid">A unique participant ID.</param>
        /// <param name="role">The target role</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult ChangeParticipantRole(Guid uid, ConferenceRole role) => new ActionResult(client.ChangeParticipantRole(uid, role.ToConferenceRole()));

        /// <summary>
        /// Sends DTMF digits to a specific participant or all participants.
        /// </summary>
        /// <param name="uid">
        /// The participant to send DTMF to. If omitted or null, sends to all participants in a conference.<br/>
        /// Must be omitted or null when sending to a gateway.<br/>
        /// </param>
        /// <param name="digits">The DTMF string to send.  Allowed characters are `1-9*#`</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult SendParticipantDtmf(string digits, Guid? uid = null) => new ActionResult(client.SendDtmfToParticipant(digits, uid));

        /// <summary>
        /// Enables presentation to be included in the main mix.
        /// </summary>
        /// <param name="presentationInMix">true to enable, false otherwise</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult SetPresentationInMix(bool presentationInMix) => new ActionResult(client.SetPresentationInMix(presentationInMix));

        /// <summary>
        /// Sets new aspect ratio for main mix or specific participant.
        /// </summary>
        /// <param name="width">The width of the Stage Layout to set, between 0-1</param>
        /// <param name="height">The height of the Stage Layout to set, between 0-1</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult SetAspectRatio(uint width, uint height) => new ActionResult(client.SetAspectRatio(width, height));

        /// <summary>
        /// Sets new rotation for speaker vision. <br/>
        /// You can specify the rotation to make the participant vision the right way up when rotating his/hers device.
        /// </summary>
        /// <param name="rotation">The target <see cref="MediaRotation"/> to set</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult SetMainRotation(MediaRotation rotation) => new ActionResult(client.SetMainRotation(rotation.ToMediaRotation()));

        /// <summary>
        /// Sets new rotation for speaker vision. <br/>
        /// You can specify the rotation to make the participant vision the right way up when rotating his/hers device.<br/>
        /// </summary>
        /// <param name="rotation">The target <see cref="MediaRotation"/> to set</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult SetPresentationRotation(MediaRotation rotation) => new ActionResult(client.SetPresentationRotation(rotation.ToMediaRotation()));

        /// <summary>
        /// Fetches available stage layouts.
        /// </summary>
        /// <returns>An <see cref="ActionResult{T}"/> with a list <see cref="ConferenceLayoutSvg"/> containing the available layouts for the current conference.</returns>
        public ActionResult<List<ConferenceLayoutSvg>> GetLayoutSvgs()
        {
            var code = client.GetLayoutSvgs(out var list);
            return new ActionResult<List<ConferenceLayoutSvg>>(code, list);
        }

        /// <summary>
        /// Sets one of the available stage layouts, see <see cref="GetLayoutSvgs"/> for a list of which layouts are available.
        /// </summary>
        /// <param name="layout">The layout to set</param>
        /// <returns>An <see cref="ActionResult"/> describing result of the operation.</returns>
        public ActionResult SetLayout(string layout)
        {
            // Only the layout name is set; the other request fields keep their defaults.
            var request = new PulseSharp.NativeStructs.PulseConferenceControlTransformLayoutRequest { layout = layout };
            return new ActionResult(client.TransformLayout(request));
        }

        /// <summary>
        /// Releases all resources used by the current instance of <see cref="PulseConferenceController"/>.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The client is only disposed on explicit Dispose; from the finalizer it may already
            // have been collected.
            if (disposing)
            {
                // Disposing here ends the client for every wrapper built on it.
                client.Dispose();
            }
        }
    }
}
