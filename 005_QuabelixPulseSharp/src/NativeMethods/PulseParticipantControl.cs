using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeMethods;

internal static class PulseParticipantControl
{
    /// <summary>
    /// Sends an unlock request to the target participant conference node. The active moderator must first claim
    /// a moderator pin permission token, serve it in a moderator T-PIN conference extension, which is then published to the conference extension event.
    /// When a successful token is valid, the IdP is bypassed with a 202 Accepted response and
    /// the unlock event message to the (presumably locked) target participant will act to unlock them.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_unlock(nint client, string? target_participant_uuid);

    /// <summary>
    /// DTMF messages.
    ///
    /// Send an DTMF message to virtual meeting room using INFO request.
    ///
    /// Each char in <c>dtmf_digits</c> must be one of the following values: 0123456789ABCD#*
    /// Each non-valid character will be ignored silently.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_dtmf(nint client, string? target_participant_uuid, string? dtmf_digits);

    /// <summary>
    /// Toggle a participant's presentation-in-mix flag.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_presentation_in_mix(nint client, string? target_participant_uuid, bool presentation_in_mix);

    /// <summary>
    /// Option to set a participant's role.
    ///
    /// The callback will always be called.
    ///
    /// If the role is PulseConferenceRole.IDLE, the request will be ignored.
    ///
    /// Role PulseConferenceRole.DECLINED not implemented.
    ///
    /// Avoids {@link pulse_options_enable_self_chairing_desired() pulse_options_enable_self_chairing_desired} and {@link pulse_options_disable_self_chairing_desired() pulse_options_disable_self_chairing_desired}.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_role(nint client, string? target_participant_uuid, PulseConferenceRole role);

    /// <summary>
    /// Sends a disconnect event control message to a chat message client.
    ///
    /// Note: Other participants should listen to the conference extension.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_disconnect(nint client, string? target_participant_uuid);

    /// <summary>
    /// Sends a buzz control message to a UCM/RCM client.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_buzz(nint client, string? target_participant_uuid);

    /// <summary>
    /// Sends a clearbuzz control message to a UCM/RCM client.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_clearbuzz(nint client, string? target_participant_uuid);

    /// <summary>
    /// Take the presentation floor on behalf of the participant identified by target_participant_uuid.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_take_floor(nint client, string? target_participant_uuid);

    /// <summary>
    /// Release the presentation floor on behalf of the participant identified by target_participant_uuid.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_release_floor(nint client, string? target_participant_uuid);

    /// <summary>
    /// Sets the preferred aspect ratio for a participant.
    ///
    /// Passing in the local client's preferred aspect ratio (automatically inferred by Quabelix Infinity when entering
    /// a conference) informs Quabelix Infinity of the client's desired visual layout but does NOT guarantee any format
    /// from a remote participant, as different remote clients may use the same preferred aspect ratio. Multiple
    /// clients that do not send a preferred aspect ratio may send different formats that do not align.
    ///
    /// When aggregating this participant's preferred aspect ratio with another participant, Quabelix Infinity chooses
    /// the major format of each pair of participants in the mix, so that if the preferred aspect ratio is 16:9 and
    /// another participant's is 4:3, 16:9 is chosen and may be upscaled by 4:3 clients. The format chosen may also
    /// depend on the remote client's codec and negotiation.
    /// 
    /// Note that a presentation-only endpoint preferred aspect ratio is independent of other participants, and this
    /// participant's preferred aspect ratio does not impact the remote present-only participant.
    ///
    /// Similarly, the present-only participant's preferred aspect ratio does not impact other participants on the call.
    /// The Quabelix Infinity mix is composed with a 16:9 base. Other participants' microphone and camera streams, as
    /// well as the presenter's camera stream, are cropped to 16:9 or otherwise banded with black for the presenting
    /// stream within the Quabelix Infinity mix. If a remote client negotiates a presentation stream in a format that is
    /// not 16:9, it will be cropped in the Quabelix Infinity mix.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_preferred_aspect_ratio_from_size(
        nint client, string? target_participant_uuid, uint width, uint height);

    /// <summary>
    /// Instruct the given participant to mute or unmute their microphone, depending on the value of the mute parameter (true=mute).
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_remote_audio_mute(
        nint client, string? target_participant_uuid, bool mute);

    /// <summary>
    /// Instruct the given participant to mute or unmute their camera, depending on the value of the mute parameter (true=mute).
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_remote_video_mute(
        nint client, string? target_participant_uuid, bool mute);

    /// <summary>
    /// Add a participant to the spotlight queue.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_spotlight_on(
        nint client, string? target_participant_uuid);

    /// <summary>
    /// Remove a participant from the spotlight queue.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_participant_control_spotlight_off(
        nint client, string? target_participant_uuid);
}
