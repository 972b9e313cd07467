using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeDelegates;
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.NativeMethods;

/// <summary>
/// The <c>pulse_options_xxx,</c> <c>pulse_option_set_xxx</c>, <c>pulse_option_enable_xxx</c>,
/// and <c>pulse_option_disable_xxx</c> methods allow you to configure Pulse library options
/// before connecting to a conference or authenticating with a registrar server.
///
/// These methods should only be called once.
/// </summary>
internal static class PulseOptions
{
    /// <summary>
    /// This callback is invoked when the Pulse library or virtual machine (VM) that hosts the conference checks
    /// for a newer version of the Pulse library.
    ///
    /// You probably do not want to enable this callback; instead, rely on the Pulse library's built-in
    /// mechanism for handling new versions automatically. Advanced integrations that need to
    /// decline new versions, for example due to device policy compliance requirements, can opt in to
    /// handle version management manually.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_version_callback(nint client,
        PulseVersionCallbackConfig callback_config);

    /// <summary>
    /// This callback is invoked when the conference state changes.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_state_callback(
        nint client, PulseConferenceStatusCallbackConfig callback_config);

    /// <summary>
    /// This callback is invoked when the lookup of the H.323 or SIP registrar, or redirect of this client towards
    /// a different registrar, finishes with anything other than success. If registration fails, local conferences
    /// can be started only if the `allow_connection_while_registration_fails` flag is set, which is discouraged.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_registration_state_callback(nint client,
        PulseRegistrationStatusCallbackConfig callback_config);

    /// <summary>
    /// Sets the conference_event_message_received MESSAGE callback.
    ///
    /// This callback is invoked when we receive a MESSAGE request that does not match any of the other MESSAGE
    /// callbacks registered using {@link pulse_options_set_conference_event_live_captions_callback}.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_event_message_received_callback(
        nint client, PulseConferenceEventMessageReceivedCallback func, nint user_context);

    /// <summary>
    /// Sets the conference_event_conference_update callback.
    ///
    /// This callback is invoked when the conference extension NOTIFY is received.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_event_conference_update_callback(
        nint client, PulseConferenceEventConferenceUpdateCallback func, nint user_context);

    /// <summary>
    /// Sets the conference_event_partipant_list_updated callback.
    ///
    /// This callback is invoked when the participant list has changed, including any notable details about the
    /// conference or presentation.
    ///
    /// Note that some fields that describe the conference state, such as the has_pin flag, are updated at a later point in time.
    /// The pulse_participant_list_search function can be used instead to search for and obtain the full state of
    /// the participant list at any given time.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_event_participant_list_updated_callback(
        nint client, PulseConferenceEventParticipantListUpdatedCallback func, nint user_context);

    /// <summary>
    /// Sets the conference_event_participant_create callback.
    ///
    /// This callback is invoked when a new participant joins.
    ///
    /// Note that some fields that describe the conference state, such as the has_pin flag, are updated at a later point in time.
    /// The pulse_participant_list_search function can be used instead to search for and obtain the full state of
    /// the participant list at any given time.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_event_participant_create_callback(
        nint client, PulseConferenceEventParticipantCreateCallback func, nint user_context);

    /// <summary>
    /// Sets the conference_event_participant_delete callback.
    ///
    /// This callback is invoked when a participant disconnects.
    ///
    /// Note that some fields that describe the conference state, such as the has_pin flag, are updated at a later point in time.
    /// The pulse_participant_list_search function can be used instead to search for and obtain the full state of
    /// the participant list at any given time.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_event_participant_delete_callback(
        nint client, PulseConferenceEventParticipantDeleteCallback func, nint user_context);

    /// <summary>
    /// Sets the conference_event_remote_disconnect callback.
    ///
    /// This callback is invoked by pulse_conference_process_events when we receive a remote disconnect
    /// event, indicating that the current conference has ended.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_event_remote_disconnect_callback(
        nint client, PulseConferenceEventRemoteDisconnectCallback func, nint user_context);

    /// <summary>
    /// Sets the conference_event_presentation_start callback.
    ///
    /// This callback is invoked when the non-presenter clients should expect to receive presentation media.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_event_presentation_start_callback(
        nint client, PulseConferenceEventPresentationStartCallback func, nint user_context);

    /// <summary>
    /// Sets the conference_event_presentation_stop callback.
    ///
    /// This callback is invoked when the presenter client has stopped presenting.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_event_presentation_stop_callback(nint client,
        PulseConferenceEventPresentationStopCallback func, nint user_context);

    /// <summary>
    /// Sets the conference_event_layout callback.
    ///
    /// This callback is invoked when the layout changes.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_event_layout_callback(nint client,
        PulseConferenceEventLayoutCallback func, nint user_context);

    /// <summary>
    /// Sets the layout and stage information callback.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_event_stage_callback(nint client,
        PulseConferenceEventStageCallback func, nint user_context);

    /// <summary>
    /// Sets the audio mixer list conference event callback.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_event_audio_mixer_list_callback(nint client,
        PulseConferenceAudioMixerListCallback func, nint user_context);

    /// <summary>
    /// Sets the live captions adding conference event callback.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_conference_event_live_captions_callback(
        nint client, PulseConferenceEventLiveCaptionsCallback func, nint user_context);

    /// <summary>
    /// Sets the callback for when a breakout room transfer has started,
    /// the target breakout room client nodes have been resolved and participant
    /// audio and video is about to become muted on the source node.
    /// 
    /// On no error, you should wait for the
    /// <c>breakout_room_post_transfer</c> callback for the outcome of the transfer.
    /// 
    /// You should only attempt to call <c>pulse_participant_control_breakout_room_transfer</c>
    /// again once the transfer has completed (that is, after the
    /// <c>breakout_room_post_transfer</c> callback is invoked).
    /// 
    /// Error reasons: no active conference, any problems preventing transfer from occurring, any particular media
    /// that could not be transferred.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_breakout_room_pre_transfer_callback(nint client, PulseBreakoutRoomPreTransferCallback func, nint user_context);

    /// <summary>
    /// Sets the callback for when the breakout room transfer request has completed.
    /// 
    /// The reason_code may have the following values:
    /// 
    /// SUCCESS: The participant has successfully transferred, and participant audio
    /// and video has been unmuted on the target nodes.
    /// 
    /// FAILURE: A fatal error has occurred during transfer, as indicated by the
    /// reason string. For example, transfer to edge nodes is not supported. In this case, you should manually
    /// cancel the transfer if you have not done so already.
    /// 
    /// PARTIAL_SUCCESS: The participant has transferred, but some media were not successfully
    /// transferred onto the target breakout room client nodes. Inspect the reason string and other transfer
    /// result objects (<c>transfer_succeeded</c> and <c>transfer_failed</c>) for further
    /// details.
    /// 
    /// CLEANUP_TIMEOUT_EXPIRED: The transfer was not approved by this (source) client
    /// within the <c>approval_timeout</c> period. This callback will precede a cancelled
    /// or forcible transfer for all other involved participants. To retry the transfer, call
    /// <c>pulse_participant_control_breakout_room_transfer</c> again after this callback has
    /// completed.
    ///  
    /// If the client does not cancel or all other clients involved in the
    /// forcible transfer do not approve within the approval timeout,
    /// the <c>error_reason</c> in this callback will be set to CLEANUP_TIMEOUT_EXPIRED.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_breakout_room_post_transfer_callback(nint client, PulseBreakoutRoomPostTransferCallback func, nint user_context);

    /// <summary>
    /// Sets the callback for when a breakout room transfer is cancelled via pulse_conference_cancel_breakout_room_transfer.
    ///
    /// Any participants in the mid-ghosting state should proceed to normal ghosting and
    /// should avoid using the prepared_breakout_room_transfer_media_update signalling object.
    ///
    /// The automatic approval or complete transfer has been disabled, and the
    /// <c>breakout_room_post_transfer</c> callback will no longer be invoked for the
    /// current breakout room transfer attempt.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_breakout_room_transfer_cancelled_callback(nint client, PulseBreakoutRoomTransferCancelledCallback func, nint user_context);

    /// <summary>
    /// Sets the callback for when the client has been transferred to a breakout room.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_breakout_room_created_callback(nint client, PulseBreakoutRoomCreatedCallback func, nint user_context);

    /// <summary>
    /// Sets the callback for when the client has been transferred from a breakout room back to the main room.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_breakout_room_destroyed_callback(nint client, PulseBreakoutRoomDestroyedCallback func, nint user_context);

    /// <summary>
    /// Sets the callback to request approval when degrading TLS media security.
    ///
    /// This policy callback is deprecated in Quabelix Infinity version 36 and later clients.
    /// Outgoing media will no longer be automatically TLS-encrypted with other clients on
    /// untrusted networks (those with a public or unknown Routing Prefix, as set by the
    /// <c>routing_prefix</c> on a System Location).
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_tls_degrade_approval_callback(
        nint client, PulseTLSDegradeApprovalCallbackConfig callback_config);

    /// <summary>
    /// Sets whether STUN server support should be enabled.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_stun_server_support(nint client, bool enable);

    /// <summary>
    /// Sets whether TURN server support should be enabled.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_turn_server_support(nint client, bool enable);

    /// <summary>
    /// Sets a set of callbacks for SIP registration events.
    ///
    /// Preferably set before pulse_conference_do_event_work is called, otherwise a NULL callback may be passed for any
    /// initial registration events that are queued or in progress. In this case, the Pulse library applies defaults:
    /// any registration request challenging the client for a SSO IDP token will be challenged and failed with 401 Unauthorized,
    /// any registrations from another VMR instance will be challenged for service account infrastructure authentication and failed with 401 Unauthorized.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_registrations_events_callbacks(
        nint client, PulseRegistrationsEventCallbackConfig callback_config);

    /// <summary>
    /// Sets a set of callbacks for SIP registration requests to require PIN code authentication.
    /// 
    /// Preferably call this function before pulse_conference_do_event_work is called,
    /// otherwise the callback fields may be NULL for any registration requests that
    /// are queued or in progress. In this case, the Pulse library has no policy callback set and each
    /// registration request is challenged for the user's PIN code.
    /// 
    /// This function is similar to pulse_options_set_registration_state_callback, which
    /// only sets the callback for registration results. This function takes precedence if
    /// policy callbacks are set.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_pin_code_request_callbacks(
        nint client, PulsePinCodeRequestCallbackConfig callback_config);

    /// <summary>
    /// Sets the SSO provider callback to acquire SSO IDP tokens to authenticate SIP registration requests.
    ///
    /// Preferably set before pulse_conference_do_event_work is called, otherwise a NULL callback may be passed for any
    /// initial registration events that are queued or in progress. In this case, the Pulse library applies defaults:
    /// any registration request challenging the client for a SSO IDP token will be challenged and failed with 401 Unauthorized,
    /// any registrations from another VMR instance will be challenged for service account infrastructure authentication and failed with 401 Unauthorized.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_sso_provider_callbacks(
        nint client, PulseSSOProviderCallbackConfig callback_config);

    /// <summary>
    /// The Pulse library can store non-volatile per-node data, for example, node sequence numbers to guard against
    /// replay attacks when downloading in-conference extension content.
    ///
    /// The consuming VPL must pass callbacks to the Pulse library that implement the true file locking and storage
    /// needed. In each callback, the VPL must check the <c>user_context</c> pointer and must return the error VM_BAD_HANDLE
    /// if it is NULL.
    ///
    /// This feature requires external support and is not implemented in native Pulse SDK VPLs.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_storage_callbacks(
        nint client, PulseStorageCallbackConfig callback_config);

    /// <summary>
    /// Sets the audio unmute approval callback function.
    ///
    /// This callback is invoked if local or remote audio unmute is attempted.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_audio_unmute_approval_callback(
        nint client, PulseAudioUnmuteApprovalCallback func, nint user_context);

    /// <summary>
    /// Sets the audio mute state changed callback function.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_audio_mute_state_changed_callback(
        nint client, PulseAudioMuteStateChangedCallback? func, nint user_context);

    /// <summary>
    /// Sets the User-Agent string for outbound SIP requests.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal static extern PulseErrorType pulse_options_set_application_user_agent_string(nint client, 
        string user_agent_string);

    /// <summary>
    /// Sets the participant sorting for the participant list.
    ///
    /// For a given participant sort category, participants listed have higher priority over participants
    /// not listed.
    ///
    /// The following example demonstrates how to use several of the filters in combination. In the example shown,
    /// participants without any active media get sorted at the very end of the participant list in ascending order of their display names.
    /// 
    /// uint32_t example_sorting_order = SORT_FLAG_HAS_NO_AUDIO_OR_VIDEO | SORT_FLAG_ROLE_EVENTS_HOST | SORT_FLAG_ROLE_GUEST;
    /// const PulseParticipantListSortingConfig participant_list_named_participant_without_media_sort_config = { example_sorting_order, SORT_DIRECTION_ASCENDING };
    /// 
    /// The following flags are available, and each flag is associated with a single sorting operation. Flags can be combined.
    /// List priority begins from the name value:
    /// 
    /// SORT_FLAG_CLIENT_SESSION_USER_ACCOUNT:                Sort by client session user_account_id (alphabetic)
    /// SORT_FLAG_CLIENT_SESSION_NAME:                        Sort by client session display name (values equal to caller's assigned display name follow) (alphabetic)
    /// SORT_FLAG_ROLE_AUDIO_MIXER_MASTER_BACKUP:             Sort by role (audio mixer master, audio mixer backup)
    /// SORT_FLAG_ROLE_EVENTS_MASTER_BACKUP:                  Sort by role (events master, events backup)
    /// SORT_FLAG_ROLE_AVMCU_SERVER:                          Sort by role (AVMCU server)
    /// SORT_FLAG_ROLE_EDGE_NODE:                             Sort by role (edge node)
    /// SORT_FLAG_ROLE_HOST:                                  Sort by role (host)
    /// SORT_FLAG_ROLE_EVENTS_HOST:                           Sort by role (events host)
    /// SORT_FLAG_ROLE_AUDIO_MIXER_MASTER_BACKUP_HOST:        Sort by role (audio mixer master, audio mixer backup, host)
    /// SORT_FLAG_ROLE_EVENTS_MASTER_BACKUP_HOST:             Sort by role (events master, events backup, host)
    /// SORT_FLAG_ROLE_GUEST:                                 Sort by by role (guest role)
    /// SORT_FLAG_ROLE_GUEST_ROLE_CHAIR:                      Sort by by role (guest role, chair role)
    /// SORT_FLAG_ROLE_AVMCU_NON_POLICY_CONTROLLED_AVMCU:     Sort by role (AVMCU server, non-policy-controlled AVMCU)
    /// SORT_FLAG_HAS_NO_AUDIO_OR_VIDEO:                      Sort by participants without any active audio or video
    /// SORT_FLAG_IS_CUI_CLIENT:                              Sort by participants terminal type
    /// SORT_FLAG_ALL_MEDIA_MUTED:                            Sort by participants muted status
    /// SORT_FLAG_PRESENTATION_MEDIA:                         Sort by participants presentation status
    /// SORT_FLAG_SPOTLIGHT_STATUS:                           Sort by participants spotlight status
    /// SORT_FLAG_PINNED_BY_ME:                               Sort by participants pinned status
    /// SORT_FLAG_PINNED_BY_OTHERS:                           Sort by participants pinned status
    /// SORT_FLAG_LAYOUT_POSITION_PRESENTATION:               Sort by participants presentation position in layout
    /// SORT_FLAG_LAYOUT_POSITION_CHAIR:                      Sort by participants chair position in layout
    /// SORT_FLAG_LAYOUT_POSITION_ACTIVE:                     Sort by participants active position in layout
    /// SORT_FLAG_LAYOUT_POSITION_CONSUMED:                   Sort by participants consumed position in layout
    /// SORT_FLAG_LAYOUT_POSITION_HOST:                       Sort by participants host position in layout
    /// SORT_FLAG_LAYOUT_POSITION_MAIN:                       Sort by participants main position in layout
    /// SORT_FLAG_LAYOUT_POSITION_POOL:                       Sort by participants pool position in layout
    /// SORT_FLAG_LAYOUT_POSITION_MAIN_P1:                    Sort by participants main p1 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_POOL_P1:                    Sort by participants pool p1 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_MAIN_P2:                    Sort by participants main p2 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_POOL_P2:                    Sort by participants pool p2 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_MAIN_P3:                    Sort by participants main p3 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_POOL_P3:                    Sort by participants pool p3 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_VIEW3_P4_OR_NON_AV_MCU:     Sort by participants view3 p4 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_VIEW3_P5_OR_NON_AV_MCU:     Sort by participants view3 p5 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_VIEW3_P6_OR_NON_AV_MCU:     Sort by participants view3 p6 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_VIEW3_P7_OR_NON_AV_MCU:     Sort by participants view3 p7 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_VIEW4_P4_OR_NON_AV_MCU:     Sort by participants view4 p4 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_VIEW4_P5_OR_NON_AV_MCU:     Sort by participants view4 p5 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_VIEW4_P6_OR_NON_AV_MCU:     Sort by participants view4 p6 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_VIEW4_P7_OR_NON_AV_MCU:     Sort by participants view4 p7 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_VIEW9_P9_OR_NON_AV_MCU:     Sort by participants view9 p9 position in layout
    /// SORT_FLAG_CUUI_LAYOUT_POSITION_P9_OR_NON_AV_MCU:      Sort by participants cuui p9 position in layout
    /// SORT_FLAG_CUUI_LAYOUT_POSITION_P6_OR_NON_AV_MCU:      Sort by participants cuui p6 position in layout
    /// SORT_FLAG_CUUI_LAYOUT_POSITION_P2_OR_NON_AV_MCU:      Sort by participants cuui p2 position in layout
    /// SORT_FLAG_CUUI_LAYOUT_POSITION_P1_OR_NON_AV_MCU:      Sort by participants cuui p1 position in layout
    /// SORT_FLAG_LAYOUT_POSITION_FAVAGAIN:                   Sort by participants fav/again position in layout
    /// SORT_FLAG_LAYOUT_POSITION_FAVHIDEOUT:                 Sort by participants fav/hideout position in layout
    /// SORT_FLAG_LAYOUT_POSITION_MODCONTFAVAGAIN:            Sort by participants modcont/fav/again position in layout
    /// SORT_FLAG_CONSUMING_PRESENTATION:                     Sort by participants consuming presentation position
    /// SORT_FLAG_ROLE_CHAIR:                                 Sort by participants role is a chair
    /// SORT_FLAG_ROLE_PRES_ONLY:                             Sort by participants role is PRES ONLY
    /// SORT_FLAG_DISPLAY_NAME:                               Sort by participants display name
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_participant_list_sorting(nint client, ref PulseParticipantListSortingConfig config);

    /// <summary>
    /// Put the call's SIP route header as the domain of the address in REGISTER requests.
    ///
    /// By default the route is put as the SIP URI in the route header when sending SIP requests to the remote host, rather than split up as a domain name and port.
    /// 
    /// This option should not set to true if the registrar server is discrete from the Quabelix Infinity system, as the route
    /// header, which is intended for Quabelix Infinity-to-Quabelix Infinity SIP topology hiding, will contain a routing prefix and
    /// extension and may confuse the discrete registrar / outbound proxy.
    /// 
    /// This option not true: `Route: <sip:quabelix.example.com;transport=tls;lr>`.
    /// This option set to true: `Route: <sip:quabelix-381.610500e3-8e9b-42e9-b281-7d7c2956b0e7.example.com>`.
    /// 
    /// This feature will be deprecated in the near future.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_force_route_by_registrar(nint client, bool enable);

    /// <summary>
    /// Set the direct_media_supported flag. It is disabled by default.
    ///
    /// Direct media is only supported on endpoints connecting directly to a Quabelix Infinity Conferencing Node, not
    /// to any discrete SIP registrar or proxy such as Microsoft Skype for Business, and not for endpoints connected
    /// to a Quabelix Infinity Edge Conferencing Node.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_direct_media_supported(nint client, bool enable);
    
    /// <summary>
    /// Sets the direct_chat_supported flag. It is disabled by default.
    ///
    /// Direct chat is only supported on endpoints connecting directly to a Quabelix Infinity Conferencing Node, not
    /// to any discrete SIP registrar or proxy such as Microsoft Skype for Business, and not for endpoints connected
    /// to a Quabelix Infinity Edge Conferencing Node.
    ///
    /// If the <c>enable</c> parameter is set to false, all other existing or incoming direct chat MESSAGE callback registrations
    /// will be disabled so that remote clients will not send SIP/SIPS MESSAGE requests. The api_address node member in
    /// any incoming conference extensions or registrar REGISTER requests will be ignored, as this will not be populated.
    ///
    /// If the <c>enable</c> parameter it set to true, other existing or incoming direct chat MESSAGE callback registrations
    /// will be enabled so that message and presence content can be sent to the local client, and the presence subscription state
    /// can be queried for direct messages. The UUID in the VMR's conference extension, or the registrar's AOR as
    /// seen by the Quabelix Infinity Conferencing Node, is used to populate the VMR UUID field in the MESSAGE callback.
    ///
    /// This setting works in tandem with pulse_options_set_direct_media_supported.
    /// This setting can only take effect before connecting to a registrar and associated direct messaging service.
    /// </summary>
    [DllImport("pexpulse.dll", CallingConvention = CallingConvention.Cdecl)]
    [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
    internal extern static PulseErrorType pulse_options_set_direct_chat_supported(nint client, bool enable);
}
