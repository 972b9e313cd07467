/*
 * Stand-in for the native media engine that 005_QuabelixPulseSharp calls through P/Invoke as
 * "pexpulse.dll" (src/NativeMethods). The engine itself cannot be had here; this plain
 * replacement lets the project's code run on Linux. PulseNative.csproj builds it with gcc on
 * Linux only; it is never built or used on Windows.
 *
 * Every export is declared as its DllImport marshals it: structs by value where C# passes them by
 * value, a default C# bool as a 4-byte BOOL (BOOL32), [MarshalAs(I1/U1)] bool as one byte (BOOL8),
 * strings as UTF-8 char*, out/ref parameters as pointers, enums as int32.
 *
 * Model:
 * - Each client (pulse_new) keeps its own state: conference connection (server, alias, name, the
 *   local participant with a random GUID uuid, mute flags, lock / guest-mute flags, layout),
 *   two fake cameras, microphones and speakers with distinct ids, the registration (alias, host,
 *   user, display name) and an alias directory seeded from what was registered and joined.
 * - Each client has one worker thread. Connect, disconnect, register and deregister queue a job
 *   there, which reports progress, state changes (connecting -> connected, ...) and the result
 *   callback. State changes made by synchronous calls (mute, lock, role, ...) queue the matching
 *   event callbacks there too, so no callback runs inside the call that caused it.
 * - The clients of one process see each other (see "calls, PINs, presentations" and "conferences"):
 *   a connect to an alias that another client registered rings it (incoming call, accept / decline /
 *   missed), a conference started with a PIN asks later joiners for it, sharing is announced to the
 *   others in the conference, and the clients connected to one alias are its participants (lists,
 *   messages, participant controls, lock and guest-mute flags). Each connect reports the server
 *   version (SERVER_VERSION_*) to the version callback, whose "no" refuses it; a server written
 *   "http://host" asks the TLS-degrade callback.
 * - Errors: PULSE_ERROR_NOT_CONNECTED when there is no conference (or, for directory calls, no
 *   registration), PULSE_ERROR_NOT_ON_LIST for an unknown participant uuid,
 *   PULSE_ERROR_MISSING_REQUIRED_PARAMETER for a missing argument, PULSE_ERROR_INVALID_HANDLE for a
 *   null handle. A cancelled connect or registration ends with PULSE_ERROR_PROCESS_ABORTED.
 * - Lists are handed out as PulseClient reads them (MarshalExtensions.ToStructs): participants as
 *   an array of pointers to entries, aliases, layout SVGs and SSO providers as arrays of entries.
 * - pulse_ipc_* passes one line between processes over a Unix socket named after the channel,
 *   in $XDG_RUNTIME_DIR (or /tmp).
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdarg.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/random.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/un.h>
#include <time.h>
#include <unistd.h>

#define API __attribute__((visibility("default")))

typedef int32_t BOOL32; /* C# bool, default marshalling (Win32 BOOL) */
typedef uint8_t BOOL8;  /* C# bool with [MarshalAs(UnmanagedType.I1 / U1)] */

/* ---- PulseErrorType (NativeEnums/PulseEnums.cs), same order, with its text ---- */
#define PULSE_ERRORS(X) \
	X(PULSE_SUCCESS, "Success") \
	X(PULSE_ERROR_GENERIC, "Generic error") \
	X(PULSE_ERROR_NOT_IMPLEMENTED, "Not implemented") \
	X(PULSE_ERROR_NOT_CONFIGURED, "Not configured") \
	X(PULSE_ERROR_THREAD_FAILED_TO_START, "Thread failed to start") \
	X(PULSE_ERROR_THREAD_FAILED_TO_STOP, "Thread failed to stop") \
	X(PULSE_ERROR_THREAD_ALREADY_RUNNING, "Thread already running") \
	X(PULSE_ERROR_INVALID_HANDLE, "Invalid handle") \
	X(PULSE_ERROR_HANDLE_IN_USE, "Handle in use") \
	X(PULSE_ERROR_UNEXPECTED_STATE, "Unexpected state") \
	X(PULSE_ERROR_ILLEGAL_FUNCTION_CALL, "Illegal function call") \
	X(PULSE_ERROR_INVALID_PARAMETER, "Invalid parameter") \
	X(PULSE_ERROR_MISSING_REQUIRED_PARAMETER, "Missing required parameter") \
	X(PULSE_ERROR_INVALID_DTMF_DIGIT, "Invalid DTMF digit") \
	X(PULSE_ERROR_INVALID_URL, "Invalid URL") \
	X(PULSE_ERROR_FAILED_VALIDATION, "Failed validation") \
	X(PULSE_ERROR_VALUE_OUT_OF_RANGE, "Value out of range") \
	X(PULSE_ERROR_VALUE_ALREADY_SET, "Value already set") \
	X(PULSE_ERROR_NOT_ON_LIST, "Not on list") \
	X(PULSE_ERROR_DUPLICATE_ENTRY, "Duplicate entry") \
	X(PULSE_ERROR_CONF_INVALID_LOCAL_BIND_ADDRESS, "Invalid local bind address") \
	X(PULSE_ERROR_NO_VALID_BIND_ADDRESS_FOUND, "No valid bind address found") \
	X(PULSE_ERROR_ALREADY_CONNECTED, "Already connected") \
	X(PULSE_ERROR_NOT_CONNECTED, "Not connected") \
	X(PULSE_ERROR_WRONG_ROLE, "Wrong role") \
	X(PULSE_ERROR_WRONG_SESSION_TYPE, "Wrong session type") \
	X(PULSE_ERROR_UNEXPECTED_SESSION_STATUS, "Unexpected session status") \
	X(PULSE_ERROR_AUDIO_ONLY_MODE_DEPRECATED, "Audio-only mode is deprecated") \
	X(PULSE_ERROR_DEVICE_BUSY, "Device busy") \
	X(PULSE_ERROR_INVALID_MEDIA_DEVICE_ID, "Invalid media device id") \
	X(PULSE_ERROR_INSUFFICIENT_PERMISSIONS, "Insufficient permissions") \
	X(PULSE_ERROR_REST_CONNECTION_FAILURE, "REST connection failure") \
	X(PULSE_ERROR_REST_QUERY_RESPONSE_FAILURE, "REST query response failure") \
	X(PULSE_ERROR_REST_ENDPOINT_NOT_IMPLEMENTED_IN_SERVER_VERSION, "REST endpoint not implemented in this server version") \
	X(PULSE_ERROR_REST_ENDPOINT_DEPRECATED_IN_SERVER_VERSION, "REST endpoint deprecated in this server version") \
	X(PULSE_ERROR_REST_INVALID_PIN, "Invalid PIN") \
	X(PULSE_ERROR_REST_HOST_AND_GUEST_PIN_REQUIRED, "Host and guest PIN required") \
	X(PULSE_ERROR_REST_HOST_PIN_REQUIRED, "Host PIN required") \
	X(PULSE_ERROR_INVALID_MEDIA_TYPE, "Invalid media type") \
	X(PULSE_ERROR_INVALID_MEDIA_DIRECTION, "Invalid media direction") \
	X(PULSE_ERROR_INVALID_MEDIA_CONTENT_TYPE, "Invalid media content type") \
	X(PULSE_ERROR_INVALID_MEDIA_FILE_TYPE, "Invalid media file type") \
	X(PULSE_ERROR_INVALID_MEDIA_PIXEL_FORMAT, "Invalid media pixel format") \
	X(PULSE_ERROR_INVALID_MEDIA_ROTATION, "Invalid media rotation") \
	X(PULSE_ERROR_INVALID_AUDIO_FORMAT, "Invalid audio format") \
	X(PULSE_ERROR_INVALID_AUDIO_LAYOUT, "Invalid audio layout") \
	X(PULSE_ERROR_INVALID_DEVICE_CONFIGURATION, "Invalid device configuration") \
	X(PULSE_ERROR_INVALID_DEVICE_CAPS_STRING, "Invalid device caps string") \
	X(PULSE_ERROR_INVALID_STREAMING_LAYOUT_TYPE, "Invalid streaming layout type") \
	X(PULSE_ERROR_NET_COULDNT_RESOLVE_HOST, "Could not resolve host") \
	X(PULSE_ERROR_NET_COULDNT_CONNECT, "Could not connect") \
	X(PULSE_ERROR_NET_DISCONNECTED, "Disconnected") \
	X(PULSE_ERROR_NET_UNEXPECTED_REPLY, "Unexpected reply") \
	X(PULSE_ERROR_NET_NOT_FOUND, "Not found") \
	X(PULSE_ERROR_NET_TIMEOUT, "Timed out") \
	X(PULSE_ERROR_NET_SEND_ERROR, "Send error") \
	X(PULSE_ERROR_NET_RECV_ERROR, "Receive error") \
	X(PULSE_ERROR_NET_SSL_CONNECT_ERROR, "TLS connect error") \
	X(PULSE_ERROR_NET_SSL_PEER_FAILED_VERIFICATION, "TLS peer failed verification") \
	X(PULSE_ERROR_NET_SSL_ISSUER_ERROR, "TLS issuer error") \
	X(PULSE_ERROR_NET_SSL_NO_USABLE_CIPHERS, "TLS: no usable ciphers") \
	X(PULSE_ERROR_NET_AUTHENTICATION_FAILURE, "Authentication failure") \
	X(PULSE_ERROR_SSO_CALLBACK_NOT_REGISTERED, "SSO callback not registered") \
	X(PULSE_ERROR_SSO_FAILURE, "SSO failure") \
	X(PULSE_ERROR_SSO_TIMEOUT, "SSO timed out") \
	X(PULSE_ERROR_SSO_EMPTY_IDP_LIST, "SSO: empty identity provider list") \
	X(PULSE_ERROR_SSO_EMPTY_IDP_INFO, "SSO: empty identity provider information") \
	X(PULSE_ERROR_SSO_NO_IDP_CHOSEN, "SSO: no identity provider chosen") \
	X(PULSE_ERROR_FAILED_TO_REQUEST_TOKEN, "Failed to request token") \
	X(PULSE_ERROR_FAILED_TO_START_TOKEN_REFRESHER_THREAD, "Failed to start token refresher thread") \
	X(PULSE_ERROR_FAILED_TO_START_EVENT_LISTENER_THREAD, "Failed to start event listener thread") \
	X(PULSE_ERROR_FAILED_TO_CONNECT_CALL, "Failed to connect call") \
	X(PULSE_ERROR_FAILED_TO_ACKNOWLEDGE_CALL, "Failed to acknowledge call") \
	X(PULSE_ERROR_FAILED_TO_ENCODE_JSON, "Failed to encode JSON") \
	X(PULSE_ERROR_FAILED_TO_DECODE_JSON, "Failed to decode JSON") \
	X(PULSE_ERROR_MISSING_REQUIRED_JSON_MEMBERS, "Missing required JSON members") \
	X(PULSE_ERROR_MISSING_STATUS_MEMBER, "Missing status member") \
	X(PULSE_ERROR_MISSING_RESULT_MEMBER, "Missing result member") \
	X(PULSE_ERROR_RESULT_MEMBER_WRONG_TYPE, "Result member has the wrong type") \
	X(PULSE_ERROR_FAILED_TO_ENCODE_BASE64, "Failed to encode base64") \
	X(PULSE_ERROR_FAILED_TO_DECODE_BASE64, "Failed to decode base64") \
	X(PULSE_ERROR_FAILED_TO_REGISTER_PORTS, "Failed to register ports") \
	X(PULSE_ERROR_FAILED_ICE_CANDIDATES_CREATION, "Failed to create ICE candidates") \
	X(PULSE_ERROR_FAILED_SDP_CREATION, "Failed to create SDP") \
	X(PULSE_ERROR_FAILED_SDP_PARSING, "Failed to parse SDP") \
	X(PULSE_ERROR_FAILED_PMX_SETUP_FROM_SDP, "Failed to set up media from SDP") \
	X(PULSE_ERROR_CALL_REJECTED, "Call rejected") \
	X(PULSE_ERROR_PROCESS_ABORTED, "Process aborted") \
	X(PULSE_ERROR_NET_COULDNT_RESOLVE_LOCAL_ADDRESS, "Could not resolve local address") \
	X(PULSE_ERROR_DEVICE_UNSUPPORTED, "Device unsupported") \
	X(PULSE_ERROR_FEATURE_DISABLED, "Feature disabled") \
	X(PULSE_ERROR_POLITE_PEER, "Polite peer") \
	X(PULSE_ERROR_SSO_NOT_SUPPORTED, "SSO not supported") \
	X(PULSE_ERROR_INFINITY_VERSION_UNSUPPORTED, "Server version unsupported") \
	X(PULSE_ERROR_ENDPOINT_OFFLINE, "Endpoint offline") \
	X(PULSE_ERROR_CALL_DISCONNECTED, "Call disconnected") \
	X(PULSE_ERROR_UNEXPECTED_DIRECT_MEDIA_CALL, "Unexpected direct media call") \
	X(PULSE_ERROR_ICE_FAILED, "ICE failed") \
	X(PULSE_ERROR_ICE_TIMEOUT, "ICE timed out")

#define AS_ENUM(name, text) name,
#define AS_TEXT(name, text) text,
enum { PULSE_ERRORS(AS_ENUM) PULSE_ERROR_MAX };
static const char *const error_texts[] = { PULSE_ERRORS(AS_TEXT) };

/* ---- other enums of PulseEnums.cs ---- */
enum { ST_DISCONNECTED, ST_CONNECTING, ST_RECONNECTING, ST_CONNECTED, ST_DISCONNECTING };
enum { SVC_CONNECTING, SVC_WAITING_ROOM, SVC_IVR, SVC_CONFERENCE };
enum { ROLE_HOST, ROLE_GUEST, ROLE_UNKNOWN };
enum { MEDIA_AUDIO, MEDIA_VIDEO };
enum { DIR_INPUT, DIR_OUTPUT };
enum { CONTENT_MAIN, CONTENT_PRESENTATION, CONTENT_SELFVIEW, CONTENT_MAX = 7 };
enum { PROTOCOL_API = 7, CALL_DIRECTION_OUT = 1 };
enum { ALIAS_DEVICE, ALIAS_CONFERENCE };
enum { SSO_REQUEST_CONFERENCE, SSO_REQUEST_REGISTRATION };

/* Server version this stand-in reports (the app needs 37 or later). */
#define SERVER_VERSION_MAJOR 37
#define SERVER_VERSION_MINOR 0
#define STEP_MS 25                 /* pause between progress steps of an async operation */
#define SSO_TIMEOUT_MS (300 * 1000) /* how long a registration waits for its SSO token */

/* ---- structs (NativeStructs) ---- */
typedef struct { float progress; const char *desc; } PulseOperationProgressInfo;
typedef void (*PulseAsyncOperationResultCallback)(int32_t err, void *ctx);
typedef void (*PulseOperationProgressCallback)(const PulseOperationProgressInfo *info, void *ctx);
typedef struct { PulseAsyncOperationResultCallback func; void *user_context; } PulseAsyncOperationResultCallbackConfig;
typedef struct { PulseOperationProgressCallback func; void *user_context; } PulseOperationProgressCallbackConfig;
typedef struct { const char *server_address, *display_name, *conference_name, *pin_code; } PulseRestConnectionConfig;

typedef struct { int32_t status; BOOL8 is_blocked; int32_t current_service_type; } PulseConferenceStatusInfo;
typedef struct { void *func; void *user_context; } PulseCallbackConfig; /* every {func, user_context} config */
typedef struct { int32_t status; uint64_t next_reconnect_secs; } PulseRegistrationStatusInfo;
typedef struct {
	void *registrations_event_incoming_callback, *registrations_event_incoming_callback_user_context,
		*registrations_event_incoming_cancelled_callback, *registrations_event_incoming_cancelled_callback_user_context;
} PulseRegistrationsEventCallbackConfig;
typedef struct {
	void *set_data_callback, *set_data_callback_user_context, *get_data_callback, *get_data_callback_user_context;
} PulseStorageCallbackConfig;

typedef struct { const char *name; const char *uuid; } PulseSSOProvider;
typedef struct { int32_t num; PulseSSOProvider *providers; int32_t request_type; BOOL32 is_reconnect; } PulseSSOProviderList;
typedef BOOL32 (*PulseIsAborted)(void *ctx);
typedef struct {
	PulseSSOProvider provider; const char *url; PulseIsAborted is_aborted_func; void *is_aborted_ctx;
	int32_t request_type; BOOL8 is_reconnect;
} PulseSSOProviderRequest;
typedef struct { BOOL32 (*func)(void *ctx, const char *token); void *context; } PulseSSOProviderSetToken;
typedef int32_t (*PulseSSOProviderSelectionCallback)(PulseSSOProviderList *list, void *ctx);
typedef BOOL32 (*PulseSSOProviderRequestCallback)(PulseSSOProviderRequest request, PulseSSOProviderSetToken set, void *ctx);
typedef struct {
	void *selection_callback, *selection_callback_user_context, *request_callback, *request_callback_user_context;
} PulseSSOProviderCallbackConfig;

typedef struct { uint64_t list_size; void *entries; } PulseConferenceControlParticipantAudioMixList;
typedef struct {
	uint64_t buzz_time;
	int32_t call_direction;
	char *call_tag;
	BOOL8 disconnect_supported;
	char *display_name;
	BOOL8 encryption;
	char *external_node_uuid;
	BOOL8 fecc_supported, has_media, is_audio_only_call, is_external, is_main_video_dropped_out, is_muted,
		is_presenting, is_streaming_conference, is_video_call, is_video_muted, is_video_silent,
		is_idp_authenticated, needs_presentation_in_mix, show_live_captions, is_conjoined;
	int64_t room_id;
	char *local_alias;
	BOOL8 mute_supported;
	char *overlay_text;
	BOOL8 presentation_supported;
	int32_t protocol, role, rx_presentation_policy, service_type;
	uint64_t spotlight, start_time;
	BOOL8 transfer_supported;
	char *uuid, *uri, *vendor, *api_url, *receive_from_audio_mix;
	PulseConferenceControlParticipantAudioMixList send_to_audio_mixes;
	char *layout_group;
	BOOL8 is_client_muted, is_transferring, is_local_participant, is_active_participant,
		is_breakout_manageable, is_pulse_client;
	char *active_display_name;
	BOOL8 is_on_stage, is_speaking;
	uint32_t vad;
	BOOL8 is_in_layout, is_ai_enabled, is_on_hold, is_public_streaming, is_recording, is_transcribing,
		supports_direct_chat, studiosound_enabled, is_tx_muted, can_receive_personal_mix;
	void *receive_from_video_mix;
} PulseConferenceControlParticipantEntry;
typedef struct {
	uint64_t participant_list_size; PulseConferenceControlParticipantEntry **participant_list; uint32_t serial;
} PulseConferenceEventParticipantList;
typedef struct { const char *uuid; } PulseConferenceEventParticipant;
typedef struct {
	BOOL8 locked, guests_muted, all_muted, presentation_allowed, started, live_captions_available,
		direct_media, breakout_rooms_supported;
	void *breakout_room, *pinning_config, *message_text, *classification;
	BOOL8 guests_can_unmute, guests_can_present;
} PulseConferenceControlConferenceStatus;
typedef struct { char *name; char *desc; } PulseConferenceControlLayoutSvgEntry;
typedef struct { uint64_t list_size; PulseConferenceControlLayoutSvgEntry *list; } PulseConferenceControlLayoutSvgsResponse;
typedef struct {
	const char *layout, *host_layout, *guest_layout;
	void *enable_extended_ac, *streaming_indicator, *recording_indicator, *transcribing_indicator,
		*enable_active_speaker_indication, *enable_overlay_text, *plus_n_pip_enabled, *streaming,
		*free_form_overlay_text;
} PulseConferenceControlTransformLayoutRequest;
typedef struct {
	const char *layout; uint32_t participants_num; const char **participants;
	struct { const char *chair, *guest; } requested_layout;
	BOOL8 overlay_text_enabled, supports_pres_in_mix; void *pres_slot_coords;
} PulseConferenceEventLayout;
typedef struct { const char *origin, *type, *payload, *uuid; BOOL32 direct; } PulseConferenceEventMessageReceived;
typedef struct { int32_t content_type; const char *payload; } PulseMessageRequest;
typedef struct { char *conference_name, *conference_alias, *conference_server, *breakout_name, *breakout_description; } PulseSessionInfo;
typedef struct { int32_t order; BOOL8 reverse_order, self_on_top, waiting_room_on_top; } PulseParticipantListSortingConfig;

typedef struct {
	BOOL32 on_list; int32_t media_type, media_direction; uint32_t id; BOOL32 is_default;
	const char *name; char name_buf[256];
} PulseDevice;
typedef void (*PulseDeviceIteratorFunc)(PulseDevice device, void *ctx);

typedef struct {
	int32_t session_type_mask; BOOL32 video_values_set, audio_values_set; int32_t pixel_format;
	struct { uint32_t width, height; } dimensions; struct { uint32_t numerator, denominator; } framerate;
	int32_t audio_format, audio_layout;
	uint32_t audio_rate, audio_channels; char *audio_caps, *video_caps;
} PulseDataSessionConfig;
typedef struct { void *data; int32_t data_size; } PulseDataSessionFrameData;
typedef struct { PulseDataSessionConfig *update_config; PulseDataSessionFrameData audio, video; } PulseDataSessionFrame;

typedef struct {
	float ts_s; uint64_t first_rtp_activity, last_rtp_activity, total_packets_received, total_packets_pushed,
		total_packets_lost;
	float total_packets_lost_pct; uint64_t total_packets_actual_lost; float total_packets_actual_lost_pct;
	uint64_t total_packets_late, total_packets_duplicates, total_rtx_received, total_rtx_success;
	float total_rtx_rtt_ms; uint64_t total_bytes; uint32_t total_bitrate; float total_jitter_ms, window_size;
	uint64_t windowed_packets_received, windowed_packets_pushed, windowed_packets_lost;
	float windowed_packets_lost_pct; uint64_t windowed_packets_actual_lost; float windowed_packets_actual_lost_pct;
	uint64_t windowed_packets_late, windowed_packets_duplicates, windowed_rtx_received, windowed_rtx_success;
	float windowed_rtx_rtt_ms; uint64_t windowed_bytes; uint32_t windowed_bitrate; float windowed_jitter_ms;
	uint32_t instant_bitrate; float jb_jitter_ms; uint32_t jb_latency_ms; const char *encoding_name;
	uint32_t width, height; double framerate; BOOL32 face_detection_enabled;
	uint32_t no_face_duration_ms, non_movement_duration_ms; int32_t num_faces;
} PulseMediaRxStats;
typedef struct {
	float ts_s; uint64_t first_rtp_activity, last_rtp_activity; float rtt_ms;
	uint64_t total_packets_sent, total_packets_lost; float total_packets_lost_pct; uint64_t total_bytes;
	uint32_t total_bitrate; float total_jitter_ms, window_size; uint64_t windowed_packets_sent,
		windowed_packets_lost;
	float windowed_packets_lost_pct; uint64_t windowed_bytes; uint32_t windowed_bitrate; float windowed_jitter_ms;
	uint32_t instant_bitrate; const char *encoding_name; uint32_t width, height; double framerate;
} PulseMediaTxStats;
typedef struct {
	PulseMediaRxStats audio_rx; PulseMediaTxStats audio_tx; PulseMediaRxStats video_rx;
	PulseMediaTxStats video_tx; PulseMediaRxStats slides_rx; PulseMediaTxStats slides_tx;
} PulseMediaStats;

typedef struct { const char *alias, *host, *username, *password; BOOL32 use_sso; } PulseRegistrationRequest;
typedef struct { int32_t type; char *alias; char *description; } PulseRegistrationAlias;
typedef struct { PulseRegistrationAlias *list; int32_t size; } PulseRegistrationAliasList;
typedef struct {
	uint64_t timestamp; uint32_t incoming_call_id; BOOL32 cancelled;
	const char *conference_alias, *local_alias, *remote_alias, *remote_display_name; int32_t source_type;
} PulseRegistrationsEventIncoming; /* also the ...IncomingCancelled event */
typedef BOOL32 (*PulseRegistrationsEventIncomingCallback)(PulseRegistrationsEventIncoming ev, void *ctx,
	PulseAsyncOperationResultCallbackConfig *result, PulseOperationProgressCallbackConfig *progress);
typedef struct { BOOL32 (*func)(void *ctx, const char *pin); void *user_context; } PulseSetPinCode;
typedef BOOL32 (*PulsePinCodeRequestCallback)(int16_t guest_pin_required /* VARIANT_BOOL */, PulseSetPinCode set, void *ctx);
typedef struct { const char *presenter_name, *presenter_uri, *presenter_uuid; } PulseConferenceEventPresentationStart;

/* ---- client state ---- */
enum slot_id {
	S_CONF_STATE, S_REG_STATE, S_MESSAGE, S_CONF_UPDATE, S_PLIST, S_PCREATE, S_PDELETE, S_REMOTE_DISC,
	S_PRES_START, S_PRES_STOP, S_LAYOUT, S_STAGE, S_BR_PRE, S_BR_POST, S_UNMUTE_APPROVAL, S_MUTE_STATE, S_VERSION, S_TLS, S_PIN, S_SSO_SELECT,
	S_SSO_REQUEST, S_REG_INCOMING, S_REG_CANCELLED, S_STORE_SET, S_STORE_GET, S_DEV_ERROR, S_LEVEL_IN,
	S_LEVEL_OUT, S_DEVLIST_AUDIO, S_DEVLIST_VIDEO, S_COUNT
};
typedef struct { void *func; void *ctx; } slot_t;

#define NDEV 6
typedef struct { int type, dir; uint32_t id, width, height; char name[64]; unsigned content_mask; } device_t;

typedef struct {
	char uuid[37]; char *display_name; int role;
	int server_muted, video_muted, presenting, pres_in_mix;
	uint64_t buzz_time, spotlight, start_time; uint32_t aspect_w, aspect_h;
} participant_t;

typedef struct { int in, out; uint32_t width, height; void *frame; int32_t frame_size; uint32_t fw, fh; } dsession_t;
typedef struct vhandle { struct vhandle *next; int content, width, height; uint64_t color; } vhandle_t;
typedef struct { int type; char *alias; char *description; } dir_entry_t;

enum job_kind {
	J_CONNECT, J_DISCONNECT, J_DROP, J_REMOTE_END, J_REGISTER, J_DEREGISTER, J_UNMUTE_APPROVAL,
	J_EV_PARTICIPANTS, J_EV_CONF_UPDATE, J_EV_MUTE_STATE, J_EV_LAYOUT, J_EV_MESSAGE, J_EV_PRESENTATION, J_EV_MEMBER
};
typedef struct job {
	struct job *next; int kind; char *s[4]; int flag;
	PulseAsyncOperationResultCallbackConfig result; PulseOperationProgressCallbackConfig progress;
} job_t;

typedef struct client {
	pthread_mutex_t mu; pthread_cond_t cv; pthread_t worker; int quit, free_on_exit, refs;
	struct client *next_client; /* the clients of this process (see "calls, PINs, presentations") */
	job_t *head, *tail;
	slot_t slot[S_COUNT];
	char *user_agent; uint32_t max_bps; BOOL32 direct_media;
	PulseParticipantListSortingConfig sorting;
	/* conference */
	int state, connect_pending, abort_connect; uint64_t connected_at;
	char *server, *alias, *name; participant_t me;
	int locked, guests_muted, guests_can_unmute, layout, rotation[2]; uint32_t serial;
	int mic_muted, cam_muted;
	char *conf_pin; int sharing; /* host PIN of the conference (NULL: none); presentation others were told of */
	/* media */
	device_t dev[NDEV]; int desktop_audio, desktop_video, desktop_video_type;
	uint64_t desktop_audio_pid, desktop_video_handle;
	vhandle_t *handles; dsession_t ds[CONTENT_MAX];
	/* registration and directory */
	int reg_state, reg_pending, abort_reg, reg_sso; char *reg_alias, *reg_host, *reg_user, *reg_display;
	int sso_waiting, sso_token_set; char *sso_token;
	dir_entry_t *dir; int ndir;
} client_t;

/* ---- small helpers ---- */
static char *sdup(const char *s) { return s ? strdup(s) : NULL; }
static int empty(const char *s) { return !s || !*s; }

static uint64_t now_us(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_REALTIME, &ts);
	return (uint64_t)ts.tv_sec * 1000000u + (uint64_t)ts.tv_nsec / 1000u;
}

static uint64_t mono_ms(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (uint64_t)ts.tv_sec * 1000u + (uint64_t)ts.tv_nsec / 1000000u;
}

static void make_guid(char out[37])
{
	unsigned char b[16];
	if (getrandom(b, sizeof b, 0) != (ssize_t)sizeof b)
		for (int i = 0; i < 16; i++) b[i] = (unsigned char)(rand() ^ (int)now_us());
	b[6] = (b[6] & 0x0f) | 0x40;
	b[8] = (b[8] & 0x3f) | 0x80;
	snprintf(out, 37, "%02x%02x%02x%02x-%02x%02x-%02x%02x-%02x%02x-%02x%02x%02x%02x%02x%02x",
		b[0], b[1], b[2], b[3], b[4], b[5], b[6], b[7], b[8], b[9], b[10], b[11], b[12], b[13], b[14], b[15]);
}

/* A host name or address the stand-in accepts as resolvable: letters, digits, '.', '-', '_', ':', '[' and ']'. */
static int valid_host(const char *h)
{
	size_t n = h ? strlen(h) : 0;
	if (!n || n > 253 || h[0] == '.' || h[0] == '-' || h[n - 1] == '.' || strstr(h, ".."))
		return 0;
	for (const char *p = h; *p; p++)
		if (!isalnum((unsigned char)*p) && !strchr(".-_:[]", *p))
			return 0;
	return 1;
}

/* The part of an alias before '@' ("meet.alice@example.com" -> "meet.alice"). */
static char *local_part(const char *alias)
{
	const char *at = strchr(alias, '@');
	return at && at != alias ? strndup(alias, (size_t)(at - alias)) : strdup(alias);
}

static void url_encode(char *out, size_t n, const char *s)
{
	size_t k = 0;
	for (; s && *s && k + 4 < n; s++) {
		unsigned char ch = (unsigned char)*s;
		if (isalnum(ch) || strchr("-._~", ch))
			out[k++] = (char)ch;
		else
			k += (size_t)snprintf(out + k, n - k, "%%%02X", ch);
	}
	out[k] = 0;
}

static void lock(client_t *c) { pthread_mutex_lock(&c->mu); }
static void unlock(client_t *c) { pthread_mutex_unlock(&c->mu); }

static struct timespec deadline_in(uint64_t ms)
{
	struct timespec dl;
	clock_gettime(CLOCK_MONOTONIC, &dl);
	if (ms > 86400000u) ms = 86400000u;
	dl.tv_sec += (time_t)(ms / 1000);
	dl.tv_nsec += (long)(ms % 1000) * 1000000L;
	if (dl.tv_nsec >= 1000000000L) { dl.tv_sec++; dl.tv_nsec -= 1000000000L; }
	return dl;
}

/* Waits up to ms with the lock held; returns nonzero once *flag or quit is set. */
static int wait_ms(client_t *c, int ms, const int *flag)
{
	struct timespec dl = deadline_in((uint64_t)ms);
	while (!*flag && !c->quit)
		if (pthread_cond_timedwait(&c->cv, &c->mu, &dl) == ETIMEDOUT)
			break;
	return *flag || c->quit;
}

/* ---- directory ---- */
static dir_entry_t *dir_find(client_t *c, const char *alias)
{
	for (int i = 0; i < c->ndir; i++)
		if (!strcasecmp(c->dir[i].alias, alias))
			return &c->dir[i];
	return NULL;
}

static void dir_add(client_t *c, int type, const char *alias, const char *description)
{
	dir_entry_t *e = dir_find(c, alias);
	if (!e) {
		dir_entry_t *d = realloc(c->dir, sizeof *d * (size_t)(c->ndir + 1));
		if (!d)
			return;
		c->dir = d;
		e = &c->dir[c->ndir++];
		e->alias = strdup(alias);
		e->description = NULL;
	}
	e->type = type;
	free(e->description);
	e->description = sdup(description);
}

static int contains_nocase(const char *hay, const char *needle)
{
	return hay && strcasestr(hay, needle) != NULL;
}

/* ---- jobs and the worker thread ---- */
static job_t *post(client_t *c, int kind) /* lock held */
{
	job_t *j = calloc(1, sizeof *j);
	if (!j)
		return NULL;
	j->kind = kind;
	if (c->tail) c->tail->next = j; else c->head = j;
	c->tail = j;
	pthread_cond_broadcast(&c->cv);
	return j;
}

static void job_free(job_t *j)
{
	for (int i = 0; i < 4; i++) free(j->s[i]);
	free(j);
}

static slot_t get_slot(client_t *c, int id)
{
	slot_t none = { 0 }, s;
	lock(c);
	s = c->quit ? none : c->slot[id];
	unlock(c);
	return s;
}

static int quitting(client_t *c)
{
	lock(c);
	int q = c->quit;
	unlock(c);
	return q;
}

static void progress(client_t *c, job_t *j, float value, const char *fmt, ...)
{
	char desc[512];
	va_list ap;
	if (!j->progress.func || quitting(c))
		return;
	va_start(ap, fmt);
	vsnprintf(desc, sizeof desc, fmt, ap);
	va_end(ap);
	PulseOperationProgressInfo info = { value, desc };
	j->progress.func(&info, j->progress.user_context);
}

static void result(client_t *c, job_t *j, int err)
{
	if (j->result.func && !quitting(c))
		j->result.func(err, j->result.user_context);
}

static void emit_conf_state(client_t *c, int status, int service)
{
	slot_t s = get_slot(c, S_CONF_STATE);
	PulseConferenceStatusInfo info = { status, 0, service };
	if (s.func) ((void (*)(PulseConferenceStatusInfo, void *))s.func)(info, s.ctx);
}

static void emit_reg_state(client_t *c, int status)
{
	slot_t s = get_slot(c, S_REG_STATE);
	PulseRegistrationStatusInfo info = { status, 0 };
	if (s.func) ((void (*)(PulseRegistrationStatusInfo, void *))s.func)(info, s.ctx);
}

static void emit_participant(client_t *c, int id, const char *uuid)
{
	slot_t s = get_slot(c, id);
	PulseConferenceEventParticipant ev = { uuid };
	if (s.func && uuid) ((void (*)(uint32_t, PulseConferenceEventParticipant *, void *))s.func)(0, &ev, s.ctx);
}

static int device_on(client_t *c, int type, int dir) /* lock held: a device of that kind feeds the main content */
{
	for (int i = 0; i < NDEV; i++)
		if (c->dev[i].type == type && c->dev[i].dir == dir && (c->dev[i].content_mask & (1u << CONTENT_MAIN)))
			return i;
	return -1;
}

static PulseConferenceControlParticipantEntry *make_entry(client_t *c, const participant_t *p) /* lock held */
{
	PulseConferenceControlParticipantEntry *e = calloc(1, sizeof *e);
	if (!e)
		return NULL;
	int camera = device_on(c, MEDIA_VIDEO, DIR_INPUT) >= 0, mic = device_on(c, MEDIA_AUDIO, DIR_INPUT) >= 0;
	e->buzz_time = p->buzz_time;
	e->call_direction = CALL_DIRECTION_OUT;
	e->disconnect_supported = e->encryption = e->mute_supported = e->presentation_supported = 1;
	e->transfer_supported = e->is_active_participant = e->is_pulse_client = e->supports_direct_chat = 1;
	e->display_name = sdup(p->display_name);
	e->active_display_name = sdup(p->display_name);
	e->has_media = camera || mic;
	e->is_video_call = camera;
	e->is_audio_only_call = !camera;
	e->is_muted = p->server_muted;
	e->is_client_muted = e->is_tx_muted = c->mic_muted;
	e->is_video_muted = p->video_muted || c->cam_muted;
	e->is_presenting = p->presenting;
	e->needs_presentation_in_mix = p->pres_in_mix;
	e->is_idp_authenticated = c->reg_state == ST_CONNECTED && c->reg_sso;
	e->local_alias = c->reg_state == ST_CONNECTED ? sdup(c->reg_alias) : NULL;
	e->protocol = PROTOCOL_API;
	e->role = p->role;
	e->service_type = SVC_CONFERENCE;
	e->spotlight = p->spotlight;
	e->start_time = p->start_time;
	e->uuid = strdup(p->uuid);
	e->vendor = sdup(c->user_agent);
	e->is_in_layout = 1;
	return e;
}

static void entry_free(PulseConferenceControlParticipantEntry *e)
{
	if (!e)
		return;
	free(e->call_tag); free(e->display_name); free(e->external_node_uuid); free(e->local_alias);
	free(e->overlay_text); free(e->uuid); free(e->uri); free(e->vendor); free(e->api_url);
	free(e->receive_from_audio_mix); free(e->layout_group); free(e->active_display_name);
	free(e);
}

/* A list header and its pointer array in one block, so a free can find the block from the array. */
typedef struct {
	PulseConferenceEventParticipantList hdr; size_t n; PulseConferenceControlParticipantEntry *items[];
} plist_block_t;

static PulseConferenceEventParticipantList *make_plist(client_t *c); /* see "conferences" */

API void pulse_conference_control_free_participant_list(PulseConferenceEventParticipantList *list);

static void fill_status(client_t *c, PulseConferenceControlConferenceStatus *st) /* lock held */
{
	memset(st, 0, sizeof *st);
	st->locked = c->locked;
	st->guests_muted = c->guests_muted;
	st->all_muted = c->me.server_muted;
	st->presentation_allowed = st->started = st->guests_can_present = 1;
	st->direct_media = c->direct_media != 0;
	st->guests_can_unmute = c->guests_can_unmute;
}

static const struct { const char *name; int cols, rows; } layouts[] = {
	{ "single", 1, 1 }, { "side-by-side", 2, 1 }, { "grid-2x2", 2, 2 }, { "grid-3x3", 3, 3 },
};
#define NLAYOUTS ((int)(sizeof layouts / sizeof layouts[0]))

static int layout_index(const char *name)
{
	for (int i = 0; i < NLAYOUTS; i++)
		if (!strcmp(layouts[i].name, name))
			return i;
	return -1;
}

static void run_event(client_t *c, job_t *j)
{
	slot_t s;
	switch (j->kind) {
	case J_EV_PARTICIPANTS: {
		s = get_slot(c, S_PLIST);
		if (!s.func) return;
		PulseConferenceEventParticipantList *l = make_plist(c);
		if (!l) return;
		((void (*)(uint32_t, PulseConferenceEventParticipantList *, void *))s.func)(0, l, s.ctx);
		pulse_conference_control_free_participant_list(l);
		return;
	}
	case J_EV_CONF_UPDATE: {
		PulseConferenceControlConferenceStatus st;
		s = get_slot(c, S_CONF_UPDATE);
		if (!s.func) return;
		lock(c);
		fill_status(c, &st);
		unlock(c);
		((void (*)(uint32_t, PulseConferenceControlConferenceStatus *, void *))s.func)(0, &st, s.ctx);
		return;
	}
	case J_EV_MUTE_STATE: {
		s = get_slot(c, S_MUTE_STATE);
		if (!s.func) return;
		lock(c);
		BOOL8 client_muted = (BOOL8)c->mic_muted, server_muted = (BOOL8)(c->state == ST_CONNECTED && c->me.server_muted);
		unlock(c);
		((void (*)(BOOL8, BOOL8, void *))s.func)(client_muted, server_muted, s.ctx);
		return;
	}
	case J_EV_LAYOUT: {
		s = get_slot(c, S_LAYOUT);
		if (!s.func) return;
		char uuid[37];
		lock(c);
		int connected = c->state == ST_CONNECTED, li = c->layout;
		memcpy(uuid, c->me.uuid, sizeof uuid);
		unlock(c);
		if (!connected) return;
		const char *participants[1] = { uuid };
		PulseConferenceEventLayout ev = { layouts[li].name, 1, participants, { layouts[li].name, layouts[li].name }, 0, 1, NULL };
		((void (*)(uint32_t, PulseConferenceEventLayout, void *))s.func)(0, ev, s.ctx);
		return;
	}
	case J_EV_MESSAGE: /* s[0] payload, s[1] sender name, s[2] sender uuid; flag: direct */
		s = get_slot(c, S_MESSAGE);
		if (!s.func) return;
		PulseConferenceEventMessageReceived ev = { j->s[1], "text/plain", j->s[0], j->s[2], j->flag };
		((void (*)(uint32_t, PulseConferenceEventMessageReceived, void *))s.func)(0, ev, s.ctx);
		return;
	case J_EV_PRESENTATION: /* flag: started; s[0] presenter name, s[1] presenter uuid */
		s = get_slot(c, j->flag ? S_PRES_START : S_PRES_STOP);
		if (!s.func) return;
		if (j->flag) {
			PulseConferenceEventPresentationStart ev = { j->s[0], NULL, j->s[1] };
			((void (*)(uint32_t, PulseConferenceEventPresentationStart, void *))s.func)(0, ev, s.ctx);
		} else
			((void (*)(uint32_t, void *))s.func)(0, s.ctx);
		return;
	case J_EV_MEMBER: { /* flag: joined; s[0] its uuid (in the list when created, still in the app's when deleted) */
		job_t list = { .kind = J_EV_PARTICIPANTS };
		if (!j->flag) emit_participant(c, S_PDELETE, j->s[0]);
		run_event(c, &list);
		if (j->flag) emit_participant(c, S_PCREATE, j->s[0]);
		return;
	}
	}
}

/* ---- calls, PINs, presentations: what the clients of one process see of each other ----
 * A connect to an alias that another client has registered rings that client (its incoming-call
 * callback runs on a thread of the call); accepting connects it to the same conference, declining
 * rejects the caller, and a caller that cancels first makes it a missed call. A conference exists
 * while a client is connected to its alias; the PIN given by the client that started it is its
 * host PIN, asked of later joiners that bring none. A participant who shares (holds the floor or
 * sends a desktop) is announced to the others in the conference.
 * Locks: clients_mu before a client's lock, and no client's lock is held while taking clients_mu. */
static pthread_mutex_t clients_mu = PTHREAD_MUTEX_INITIALIZER;
static client_t *clients;
static uint32_t last_call_id;

enum { ANSWER_NONE, ANSWER_ACCEPTED, ANSWER_DECLINED, ANSWER_CANCELLED };
typedef struct {
	int refs, answer; client_t *callee; /* guarded by clients_mu */
	PulseRegistrationsEventIncoming ev; char *server, *alias, *remote_alias, *remote_name;
} call_t;

static void client_destroy(client_t *c);

static void client_unref(client_t *c)
{
	lock(c);
	int last = --c->refs == 0;
	unlock(c);
	if (last) client_destroy(c);
}

static void call_unref(call_t *call)
{
	pthread_mutex_lock(&clients_mu);
	int last = --call->refs == 0;
	pthread_mutex_unlock(&clients_mu);
	if (!last) return;
	client_unref(call->callee);
	free(call->server); free(call->alias); free(call->remote_alias); free(call->remote_name);
	free(call);
}

/* Runs the callee's incoming-call callback; an accepted call connects the callee to the caller's conference. */
static void *ring_main(void *arg)
{
	call_t *call = arg;
	client_t *c = call->callee;
	PulseAsyncOperationResultCallbackConfig res = { 0 };
	PulseOperationProgressCallbackConfig prog = { 0 };
	slot_t s = get_slot(c, S_REG_INCOMING);
	int accepted = s.func && ((PulseRegistrationsEventIncomingCallback)s.func)(call->ev, s.ctx, &res, &prog);
	pthread_mutex_lock(&clients_mu);
	if (call->answer == ANSWER_NONE)
		call->answer = accepted ? ANSWER_ACCEPTED : ANSWER_DECLINED;
	else
		accepted = 0; /* the caller gave up first */
	pthread_mutex_unlock(&clients_mu);
	lock(c);
	if (accepted && !c->quit) {
		if (c->state == ST_CONNECTED) { /* the call replaces the conference the callee is in */
			c->state = ST_DISCONNECTING;
			post(c, J_DROP);
		}
		job_t *j = post(c, J_CONNECT);
		if (j) {
			j->s[0] = strdup(call->server);
			j->s[1] = strdup(call->alias);
			j->flag = 1; /* a call: no PIN */
			j->result = res;
			j->progress = prog;
			c->connect_pending = 1;
			c->abort_connect = 0;
		}
	}
	unlock(c);
	call_unref(call);
	return NULL;
}

/* Rings the client that registered the alias, when there is one. */
static call_t *call_start(client_t *c, const char *server, const char *alias, const char *display_name)
{
	call_t *call = NULL;
	pthread_t t;
	lock(c);
	char *remote = sdup(c->reg_state == ST_CONNECTED ? c->reg_alias : display_name);
	unlock(c);
	pthread_mutex_lock(&clients_mu);
	for (client_t *o = clients; o && !call; o = o->next_client) {
		if (o == c) continue;
		lock(o);
		if (o->reg_state == ST_CONNECTED && o->reg_alias && !strcasecmp(o->reg_alias, alias) && (call = calloc(1, sizeof *call))) {
			o->refs++;
			call->callee = o;
			call->refs = 2; /* the caller and the ringing thread */
			call->ev.incoming_call_id = ++last_call_id;
		}
		unlock(o);
	}
	pthread_mutex_unlock(&clients_mu);
	if (!call) { free(remote); return NULL; }
	call->server = strdup(server);
	call->alias = strdup(alias);
	call->remote_alias = remote;
	call->remote_name = sdup(!empty(display_name) ? display_name : remote);
	call->ev = (PulseRegistrationsEventIncoming){ now_us(), call->ev.incoming_call_id, 0, call->alias, call->alias,
		call->remote_alias, call->remote_name, 0 /* the caller is a device */ };
	if (pthread_create(&t, NULL, ring_main, call)) {
		call->answer = ANSWER_DECLINED;
		call->refs = 1;
	} else
		pthread_detach(t);
	return call;
}

/* Waits for the callee's answer; a cancelled connect tells the callee that the call was missed. */
static int call_wait(client_t *c, call_t *call)
{
	int answer, aborted;
	do {
		lock(c); aborted = wait_ms(c, STEP_MS, &c->abort_connect); unlock(c);
		pthread_mutex_lock(&clients_mu);
		if (call->answer == ANSWER_NONE && aborted) call->answer = ANSWER_CANCELLED;
		answer = call->answer;
		pthread_mutex_unlock(&clients_mu);
	} while (answer == ANSWER_NONE);
	if (answer == ANSWER_CANCELLED) {
		slot_t s = get_slot(call->callee, S_REG_CANCELLED);
		PulseRegistrationsEventIncoming ev = call->ev;
		ev.cancelled = 1;
		if (s.func) ((void (*)(PulseRegistrationsEventIncoming, void *))s.func)(ev, s.ctx);
	}
	call_unref(call);
	return answer == ANSWER_ACCEPTED ? PULSE_SUCCESS : answer == ANSWER_DECLINED ? PULSE_ERROR_CALL_REJECTED : PULSE_ERROR_PROCESS_ABORTED;
}

/* The host PIN of the conference on that alias ("" when it has none), or NULL when nobody is in it. */
static char *conference_pin(client_t *c, const char *alias)
{
	char *pin = NULL;
	pthread_mutex_lock(&clients_mu);
	for (client_t *o = clients; o && !pin; o = o->next_client) {
		if (o == c) continue;
		lock(o);
		if (o->state == ST_CONNECTED && !strcasecmp(o->alias, alias)) pin = strdup(o->conf_pin ? o->conf_pin : "");
		unlock(o);
	}
	pthread_mutex_unlock(&clients_mu);
	return pin;
}

static BOOL32 set_pin(void *ctx, const char *pin)
{
	job_t *j = ctx;
	free(j->s[3]);
	j->s[3] = strdup(pin ? pin : "");
	return 1;
}

/* Checks the joiner's PIN (asking for it when none was given): the host PIN makes a host, no PIN a guest. */
static int pin_check(client_t *c, job_t *j, const char *need, int *role)
{
	*role = ROLE_HOST;
	if (!need || !*need) return PULSE_SUCCESS;
	if (empty(j->s[3])) {
		slot_t s = get_slot(c, S_PIN);
		PulseSetPinCode set = { set_pin, j };
		if (!s.func) return PULSE_ERROR_REST_HOST_PIN_REQUIRED;
		if (!((PulsePinCodeRequestCallback)s.func)(0, set, s.ctx)) return PULSE_ERROR_PROCESS_ABORTED;
	}
	if (empty(j->s[3])) *role = ROLE_GUEST;
	return *role == ROLE_GUEST || !strcmp(j->s[3], need) ? PULSE_SUCCESS : PULSE_ERROR_REST_INVALID_PIN;
}

/* Tells the others in the conference when this client starts or stops sharing. */
static void share_update(client_t *c)
{
	lock(c);
	int now = c->state == ST_CONNECTED && (c->me.presenting || c->desktop_video);
	if (now == c->sharing) { unlock(c); return; }
	c->sharing = now;
	char *alias = sdup(c->alias), *name = sdup(c->me.display_name), *uuid = strdup(c->me.uuid);
	unlock(c);
	pthread_mutex_lock(&clients_mu);
	for (client_t *o = clients; o && alias; o = o->next_client) {
		if (o == c) continue;
		lock(o);
		job_t *j = o->state == ST_CONNECTED && !strcasecmp(o->alias, alias) ? post(o, J_EV_PRESENTATION) : NULL;
		if (j) { j->flag = now; j->s[0] = sdup(name); j->s[1] = strdup(uuid); }
		unlock(o);
	}
	pthread_mutex_unlock(&clients_mu);
	free(alias); free(name); free(uuid);
}

/* A joiner learns of a presentation already running in the conference. */
static void share_catch_up(client_t *c, const char *alias)
{
	job_t *j = NULL;
	pthread_mutex_lock(&clients_mu);
	for (client_t *o = clients; o && !j; o = o->next_client) {
		if (o == c) continue;
		lock(o);
		if (o->sharing && o->state == ST_CONNECTED && !strcasecmp(o->alias, alias) && (j = calloc(1, sizeof *j))) {
			j->kind = J_EV_PRESENTATION;
			j->flag = 1;
			j->s[0] = sdup(o->me.display_name);
			j->s[1] = strdup(o->me.uuid);
		}
		unlock(o);
	}
	pthread_mutex_unlock(&clients_mu);
	if (j) { run_event(c, j); job_free(j); }
}

/* ---- conferences: the clients of this process connected to one alias are its participants ----
 * Each lists all of them, is told when one joins or leaves (J_EV_MEMBER) or changes
 * (J_EV_PARTICIPANTS), and receives the messages sent to everyone or to it. A participant control
 * acts on the client of the participant it names; the conference's flags (lock, guests muted,
 * guests can unmute) are set on each of its clients, and a joiner takes them on. */

/* Calls fn on each client in the conference on that alias (NULL: none), with that client's lock held. */
static void each_member(const char *alias, void (*fn)(client_t *o, void *arg), void *arg)
{
	pthread_mutex_lock(&clients_mu);
	for (client_t *o = clients; o && alias; o = o->next_client) {
		lock(o);
		if (o->state == ST_CONNECTED && !strcasecmp(o->alias, alias)) fn(o, arg);
		unlock(o);
	}
	pthread_mutex_unlock(&clients_mu);
}

/* each_member on c's conference (c included); PULSE_ERROR_NOT_CONNECTED when c is in none. */
static int each_in_conference(client_t *c, void (*fn)(client_t *o, void *arg), void *arg)
{
	lock(c);
	char *alias = c->state == ST_CONNECTED ? strdup(c->alias) : NULL;
	unlock(c);
	if (!alias) return PULSE_ERROR_NOT_CONNECTED;
	each_member(alias, fn, arg);
	free(alias);
	return PULSE_SUCCESS;
}

typedef struct { int kind, flag; const char *s[3]; const client_t *skip; } notice_t;

/* Queues the notice's job on a client other than skip; a remote end disconnects it. */
static void post_notice(client_t *o, void *arg)
{
	notice_t *n = arg;
	job_t *j = o != n->skip ? post(o, n->kind) : NULL;
	if (!j) return;
	j->flag = n->flag;
	for (int i = 0; i < 3; i++) j->s[i] = sdup(n->s[i]);
	if (n->kind == J_REMOTE_END) o->state = ST_DISCONNECTING;
}

/* Tells each participant of c's conference that the participant list changed. */
static void list_changed(client_t *c)
{
	notice_t n = { .kind = J_EV_PARTICIPANTS };
	each_in_conference(c, post_notice, &n);
}

typedef struct { client_t *self; plist_block_t *b; } plist_build_t;

static void add_entry(client_t *o, void *arg)
{
	plist_build_t *pb = arg;
	plist_block_t *b = realloc(pb->b, sizeof *b + sizeof b->items[0] * (pb->b->n + 1));
	if (!b) return;
	pb->b = b;
	if (!(b->items[b->n] = make_entry(o, &o->me))) return;
	b->items[b->n++]->is_local_participant = o == pb->self;
	if (o == pb->self) b->hdr.serial = ++o->serial;
}

/* c's participant list (no lock held): every participant of its conference; NULL when it is in none. */
static PulseConferenceEventParticipantList *make_plist(client_t *c)
{
	plist_build_t pb = { c, calloc(1, sizeof *pb.b) };
	if (!pb.b) return NULL;
	if (each_in_conference(c, add_entry, &pb)) { free(pb.b); return NULL; }
	pb.b->hdr.participant_list_size = pb.b->n;
	pb.b->hdr.participant_list = pb.b->items;
	return &pb.b->hdr;
}

static void copy_flags(client_t *o, void *arg)
{
	int *f = arg;
	f[0] = o->locked;
	f[1] = o->guests_muted;
	f[2] = o->guests_can_unmute;
}

/* A server written as "http://host" offers no TLS: the app is asked whether to go on without it. */
static int tls_check(client_t *c, const char **host)
{
	if (strncasecmp(*host, "http://", 7))
		return PULSE_SUCCESS;
	*host += 7;
	slot_t s = get_slot(c, S_TLS);
	return s.func && ((BOOL32 (*)(const char *, const char *, void *))s.func)(*host, "The server does not offer TLS", s.ctx)
		? PULSE_SUCCESS : PULSE_ERROR_NET_SSL_CONNECT_ERROR;
}

static void run_connect(client_t *c, job_t *j) /* s: server, alias, display name, PIN; flag: an incoming call */
{
	const char *server = j->s[0], *alias = j->s[1];
	int err = PULSE_ERROR_PROCESS_ABORTED, aborted, role = ROLE_HOST;
	int flags[3] = { 0, 0, 1 }; /* locked, guests muted, guests can unmute: those of the conference joined */
	char uuid[37], *need = NULL;
	slot_t version = get_slot(c, S_VERSION);
	call_t *call;

	lock(c); c->state = ST_CONNECTING; unlock(c);
	emit_conf_state(c, ST_CONNECTING, SVC_CONNECTING);
	progress(c, j, 0.1f, "Resolving %s", server);
	lock(c); aborted = wait_ms(c, STEP_MS, &c->abort_connect); unlock(c);
	if (aborted) goto failed;
	if ((err = tls_check(c, &server))) goto failed;
	if (!valid_host(server)) { err = PULSE_ERROR_NET_COULDNT_RESOLVE_HOST; goto failed; }
	progress(c, j, 0.4f, "Connecting to %s", server);
	err = PULSE_ERROR_PROCESS_ABORTED;
	lock(c); aborted = wait_ms(c, STEP_MS, &c->abort_connect); unlock(c);
	if (aborted) goto failed;
	if (version.func && !((BOOL32 (*)(uint64_t, uint64_t, void *))version.func)(SERVER_VERSION_MAJOR, SERVER_VERSION_MINOR, version.ctx)) {
		err = PULSE_ERROR_INFINITY_VERSION_UNSUPPORTED;
		goto failed;
	}
	if (!j->flag && (call = call_start(c, server, alias, j->s[2]))) {
		progress(c, j, 0.6f, "Calling %s", alias);
		if ((err = call_wait(c, call))) goto failed;
	} else if (!j->flag && (err = pin_check(c, j, need = conference_pin(c, alias), &role)))
		goto failed;
	err = PULSE_ERROR_PROCESS_ABORTED;
	progress(c, j, 0.8f, "Joining %s", alias);
	each_member(alias, copy_flags, flags);
	lock(c);
	if (wait_ms(c, STEP_MS, &c->abort_connect)) { unlock(c); goto failed; }
	dir_entry_t *known = dir_find(c, alias);
	c->server = strdup(server);
	c->alias = strdup(alias);
	c->name = known && !empty(known->description) ? strdup(known->description) : local_part(alias);
	memset(&c->me, 0, sizeof c->me);
	make_guid(c->me.uuid);
	c->me.display_name = strdup(!empty(j->s[2]) ? j->s[2] : c->reg_state == ST_CONNECTED && c->reg_display ? c->reg_display : "");
	c->me.role = role;
	c->conf_pin = need ? need : sdup(j->s[3]);
	need = NULL;
	c->me.start_time = c->connected_at = now_us();
	c->locked = flags[0];
	c->guests_muted = flags[1];
	c->guests_can_unmute = flags[2];
	c->me.server_muted = role == ROLE_GUEST && flags[1];
	c->layout = 0;
	dir_add(c, ALIAS_CONFERENCE, alias, c->name);
	c->state = ST_CONNECTED;
	c->connect_pending = 0;
	memcpy(uuid, c->me.uuid, sizeof uuid);
	unlock(c);

	emit_conf_state(c, ST_CONNECTED, SVC_CONFERENCE);
	progress(c, j, 1.0f, "Connected to %s", alias);
	emit_participant(c, S_PCREATE, uuid);
	job_t ev = { .kind = J_EV_PARTICIPANTS };
	run_event(c, &ev);
	ev.kind = J_EV_CONF_UPDATE;
	run_event(c, &ev);
	share_catch_up(c, alias);
	each_member(alias, post_notice, &(notice_t){ J_EV_MEMBER, 1, { uuid }, c });
	result(c, j, PULSE_SUCCESS);
	return;

failed:
	free(need);
	lock(c);
	c->state = ST_DISCONNECTED;
	c->connect_pending = c->abort_connect = 0;
	unlock(c);
	emit_conf_state(c, ST_DISCONNECTED, SVC_CONNECTING);
	result(c, j, err);
}

/* Ends the conference (lock held); returns the local uuid, or NULL when there was none. */
static char *teardown(client_t *c)
{
	if (c->state != ST_CONNECTED && c->state != ST_DISCONNECTING)
		return NULL;
	char *uuid = strdup(c->me.uuid);
	free(c->server); free(c->alias); free(c->name); free(c->me.display_name); free(c->conf_pin);
	c->server = c->alias = c->name = c->conf_pin = NULL;
	memset(&c->me, 0, sizeof c->me);
	for (int i = 0; i < NDEV; i++) c->dev[i].content_mask = 0; /* devices are disconnected when a conference ends */
	c->desktop_audio = c->desktop_video = 0;
	c->state = ST_DISCONNECTED;
	return uuid;
}

static void run_disconnect(client_t *c, job_t *j) /* J_DISCONNECT, J_DROP, J_REMOTE_END (s[0] = reason) */
{
	share_update(c); /* leaving ends the client's presentation */
	if (j->kind == J_DISCONNECT) {
		lock(c);
		char *alias = sdup(c->alias);
		unlock(c);
		emit_conf_state(c, ST_DISCONNECTING, SVC_CONFERENCE);
		progress(c, j, 0.5f, "Leaving %s", alias ? alias : "");
		free(alias);
		lock(c); wait_ms(c, STEP_MS, &c->quit); unlock(c);
	}
	lock(c);
	char *alias = sdup(c->alias), *uuid = teardown(c);
	unlock(c);
	if (uuid) {
		emit_participant(c, S_PDELETE, uuid);
		each_member(alias, post_notice, &(notice_t){ J_EV_MEMBER, 0, { uuid }, NULL });
		slot_t s = get_slot(c, S_REMOTE_DISC);
		if (j->kind == J_REMOTE_END && s.func) ((void (*)(const char *, void *))s.func)(j->s[0], s.ctx);
		emit_conf_state(c, ST_DISCONNECTED, SVC_CONNECTING);
		free(uuid);
	}
	free(alias);
	progress(c, j, 1.0f, "Disconnected");
	result(c, j, PULSE_SUCCESS);
}

static BOOL32 sso_is_aborted(void *ctx)
{
	client_t *c = ctx;
	lock(c);
	int aborted = c->abort_reg || c->quit;
	unlock(c);
	return aborted;
}

static BOOL32 sso_set_token(void *ctx, const char *token)
{
	client_t *c = ctx;
	lock(c);
	int waiting = c->sso_waiting && !c->sso_token_set;
	if (waiting) {
		free(c->sso_token);
		c->sso_token = sdup(token);
		c->sso_token_set = 1;
		pthread_cond_broadcast(&c->cv);
	}
	unlock(c);
	return waiting;
}

/* Asks for an identity provider, hands the sign-in URL to the app and waits for its token. */
static int run_sso(client_t *c, const char *alias, const char *host)
{
	slot_t sel = get_slot(c, S_SSO_SELECT), req = get_slot(c, S_SSO_REQUEST);
	char uuid[37], enc[512], url[1024];
	if (!req.func)
		return PULSE_ERROR_SSO_CALLBACK_NOT_REGISTERED;
	make_guid(uuid);
	PulseSSOProvider provider = { host, uuid };
	if (sel.func) {
		PulseSSOProviderList list = { 1, &provider, SSO_REQUEST_REGISTRATION, 0 };
		if (((PulseSSOProviderSelectionCallback)sel.func)(&list, sel.ctx) != 0)
			return PULSE_ERROR_SSO_NO_IDP_CHOSEN;
	}
	url_encode(enc, sizeof enc, alias);
	snprintf(url, sizeof url, "https://%s/sso/%s?alias=%s", host, uuid, enc);
	lock(c);
	c->sso_waiting = 1;
	c->sso_token_set = 0;
	unlock(c);
	PulseSSOProviderRequest request = { provider, url, sso_is_aborted, c, SSO_REQUEST_REGISTRATION, 0 };
	PulseSSOProviderSetToken set = { sso_set_token, c };
	BOOL32 handled = ((PulseSSOProviderRequestCallback)req.func)(request, set, req.ctx);
	struct timespec dl = deadline_in(SSO_TIMEOUT_MS);
	lock(c);
	while (handled && !c->sso_token_set && !c->abort_reg && !c->quit)
		if (pthread_cond_timedwait(&c->cv, &c->mu, &dl) == ETIMEDOUT)
			break;
	int err = !handled ? PULSE_ERROR_SSO_FAILURE
		: c->abort_reg || c->quit ? PULSE_ERROR_PROCESS_ABORTED
		: !c->sso_token_set ? PULSE_ERROR_SSO_TIMEOUT
		: empty(c->sso_token) ? PULSE_ERROR_SSO_FAILURE : PULSE_SUCCESS;
	c->sso_waiting = 0;
	unlock(c);
	return err;
}

static void run_register(client_t *c, job_t *j) /* s: alias, host, username, password; flag: SSO */
{
	const char *alias = j->s[0], *host = j->s[1];
	int err = PULSE_ERROR_PROCESS_ABORTED, aborted;

	emit_reg_state(c, ST_CONNECTING);
	progress(c, j, 0.1f, "Resolving %s", host);
	lock(c); aborted = wait_ms(c, STEP_MS, &c->abort_reg); unlock(c);
	if (aborted) goto failed;
	if ((err = tls_check(c, &host))) goto failed;
	if (!valid_host(host)) { err = PULSE_ERROR_NET_COULDNT_RESOLVE_HOST; goto failed; }
	err = PULSE_ERROR_PROCESS_ABORTED;
	progress(c, j, 0.4f, "Registering %s", alias);
	lock(c); aborted = wait_ms(c, STEP_MS, &c->abort_reg); unlock(c);
	if (aborted) goto failed;
	if (j->flag && (err = run_sso(c, alias, host)) != PULSE_SUCCESS)
		goto failed;
	lock(c);
	if (c->abort_reg || c->quit) { unlock(c); err = PULSE_ERROR_PROCESS_ABORTED; goto failed; }
	free(c->reg_alias); free(c->reg_host); free(c->reg_user); free(c->reg_display);
	c->reg_alias = strdup(alias);
	c->reg_host = strdup(host);
	c->reg_user = sdup(j->s[2]);
	c->reg_display = strdup(!empty(j->s[2]) ? j->s[2] : alias);
	c->reg_sso = j->flag;
	dir_add(c, ALIAS_DEVICE, alias, c->reg_display);
	c->reg_state = ST_CONNECTED;
	c->reg_pending = 0;
	unlock(c);
	emit_reg_state(c, ST_CONNECTED);
	progress(c, j, 1.0f, "Registered %s", alias);
	result(c, j, PULSE_SUCCESS);
	return;

failed:
	lock(c);
	c->reg_state = ST_DISCONNECTED;
	c->reg_pending = c->abort_reg = 0;
	unlock(c);
	emit_reg_state(c, ST_DISCONNECTED);
	result(c, j, err);
}

static void run_deregister(client_t *c, job_t *j)
{
	lock(c);
	int registered = c->reg_state == ST_CONNECTED || c->reg_state == ST_DISCONNECTING;
	unlock(c);
	if (registered) {
		emit_reg_state(c, ST_DISCONNECTING);
		progress(c, j, 0.5f, "Deregistering");
		lock(c);
		wait_ms(c, STEP_MS, &c->quit);
		free(c->reg_alias); free(c->reg_host); free(c->reg_user); free(c->reg_display);
		c->reg_alias = c->reg_host = c->reg_user = c->reg_display = NULL;
		c->reg_sso = 0;
		c->reg_state = ST_DISCONNECTED;
		unlock(c);
		emit_reg_state(c, ST_DISCONNECTED);
	}
	progress(c, j, 1.0f, "Deregistered");
	result(c, j, PULSE_SUCCESS);
}

static void run_unmute_approval(client_t *c)
{
	slot_t s = get_slot(c, S_UNMUTE_APPROVAL);
	if (s.func && !((BOOL32 (*)(void *))s.func)(s.ctx))
		return;
	lock(c);
	int connected = c->state == ST_CONNECTED;
	if (connected) c->me.server_muted = 0;
	unlock(c);
	if (!connected) return;
	job_t ev = { .kind = J_EV_MUTE_STATE };
	run_event(c, &ev);
	list_changed(c);
}

static void client_destroy(client_t *c)
{
	for (job_t *j = c->head, *n; j; j = n) { n = j->next; job_free(j); }
	free(c->user_agent); free(c->server); free(c->alias); free(c->name); free(c->me.display_name); free(c->conf_pin);
	free(c->reg_alias); free(c->reg_host); free(c->reg_user); free(c->reg_display); free(c->sso_token);
	for (int i = 0; i < c->ndir; i++) { free(c->dir[i].alias); free(c->dir[i].description); }
	free(c->dir);
	for (vhandle_t *h = c->handles, *n; h; h = n) { n = h->next; free(h); }
	for (int i = 0; i < CONTENT_MAX; i++) free(c->ds[i].frame);
	pthread_cond_destroy(&c->cv);
	pthread_mutex_destroy(&c->mu);
	free(c);
}

static void *worker_main(void *arg)
{
	client_t *c = arg;
	lock(c);
	for (;;) {
		while (!c->head && !c->quit)
			pthread_cond_wait(&c->cv, &c->mu);
		if (c->quit)
			break;
		job_t *j = c->head;
		c->head = j->next;
		if (!c->head) c->tail = NULL;
		unlock(c);
		switch (j->kind) {
		case J_CONNECT: run_connect(c, j); break;
		case J_DISCONNECT: case J_DROP: case J_REMOTE_END: run_disconnect(c, j); break;
		case J_REGISTER: run_register(c, j); break;
		case J_DEREGISTER: run_deregister(c, j); break;
		case J_UNMUTE_APPROVAL: run_unmute_approval(c); break;
		default: run_event(c, j); break;
		}
		job_free(j);
		lock(c);
	}
	int free_it = c->free_on_exit;
	unlock(c);
	if (free_it)
		client_unref(c);
	return NULL;
}

static client_t *client_new(void)
{
	static const struct { int type, dir; const char *kind; } kinds[] = {
		{ MEDIA_VIDEO, DIR_INPUT, "Camera" }, { MEDIA_AUDIO, DIR_INPUT, "Microphone" }, { MEDIA_AUDIO, DIR_OUTPUT, "Speaker" },
	};
	client_t *c = calloc(1, sizeof *c);
	pthread_condattr_t ca;
	if (!c)
		return NULL;
	pthread_mutex_init(&c->mu, NULL);
	pthread_condattr_init(&ca);
	pthread_condattr_setclock(&ca, CLOCK_MONOTONIC);
	pthread_cond_init(&c->cv, &ca);
	pthread_condattr_destroy(&ca);
	for (int k = 0; k < 3; k++)
		for (int i = 0; i < 2; i++) {
			device_t *d = &c->dev[k * 2 + i];
			d->type = kinds[k].type;
			d->dir = kinds[k].dir;
			d->id = (uint32_t)((d->type + 1) * 100 + d->dir * 10 + i + 1);
			snprintf(d->name, sizeof d->name, "Stand-in %s %d", kinds[k].kind, i + 1);
			if (d->type == MEDIA_VIDEO) { d->width = i ? 1920 : 1280; d->height = i ? 1080 : 720; }
		}
	c->guests_can_unmute = 1;
	c->refs = 1;
	if (pthread_create(&c->worker, NULL, worker_main, c)) {
		pthread_cond_destroy(&c->cv);
		pthread_mutex_destroy(&c->mu);
		free(c);
		return NULL;
	}
	pthread_mutex_lock(&clients_mu);
	c->next_client = clients;
	clients = c;
	pthread_mutex_unlock(&clients_mu);
	return c;
}

/* Takes the lock when the client is in a conference; otherwise returns the error to report. */
static int lock_connected(client_t *c)
{
	if (!c)
		return PULSE_ERROR_INVALID_HANDLE;
	lock(c);
	if (c->state != ST_CONNECTED) {
		unlock(c);
		return PULSE_ERROR_NOT_CONNECTED;
	}
	return PULSE_SUCCESS;
}

/* Like lock_connected, and finds the participant with that uuid in c's conference: on success its
 * client *t is locked and held, until participant_done. */
static int lock_participant(client_t *c, const char *uuid, client_t **t)
{
	int err = lock_connected(c);
	if (err)
		return err;
	char *alias = strdup(c->alias);
	unlock(c);
	if (empty(uuid)) { free(alias); return PULSE_ERROR_MISSING_REQUIRED_PARAMETER; }
	*t = NULL;
	pthread_mutex_lock(&clients_mu);
	for (client_t *o = clients; o && !*t; o = o->next_client) {
		lock(o);
		if (o->state == ST_CONNECTED && !strcasecmp(o->alias, alias) && !strcasecmp(o->me.uuid, uuid)) {
			o->refs++;
			*t = o;
		} else
			unlock(o);
	}
	pthread_mutex_unlock(&clients_mu);
	free(alias);
	return *t ? PULSE_SUCCESS : PULSE_ERROR_NOT_ON_LIST;
}

/* Releases the participant's client; a change is reported to the whole conference. */
static int32_t participant_done(client_t *c, client_t *t, int changed)
{
	unlock(t);
	if (changed) list_changed(c);
	client_unref(t);
	return PULSE_SUCCESS;
}

/* ======================= exports: client, connection, session ======================= */

API void *pulse_new(void) { return client_new(); }

API void pulse_free(void *client)
{
	client_t *c = client;
	if (!c)
		return;
	pthread_mutex_lock(&clients_mu);
	for (client_t **pp = &clients; *pp; pp = &(*pp)->next_client)
		if (*pp == c) { *pp = c->next_client; break; }
	pthread_mutex_unlock(&clients_mu);
	lock(c);
	c->quit = 1;
	pthread_cond_broadcast(&c->cv);
	if (pthread_equal(pthread_self(), c->worker)) { /* freed from inside a callback: the worker frees it */
		c->free_on_exit = 1;
		unlock(c);
		pthread_detach(c->worker);
		return;
	}
	unlock(c);
	pthread_join(c->worker, NULL);
	client_unref(c); /* a ringing call may still hold the client */
}

API int32_t pulse_connect_with_rest_async(void *client, PulseRestConnectionConfig connection_params,
	PulseAsyncOperationResultCallbackConfig result_callback_config, PulseOperationProgressCallbackConfig progress_callback_config)
{
	client_t *c = client;
	if (!c)
		return PULSE_ERROR_INVALID_HANDLE;
	if (empty(connection_params.server_address) || empty(connection_params.conference_name))
		return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	lock(c);
	if (c->state != ST_DISCONNECTED) { unlock(c); return PULSE_ERROR_ALREADY_CONNECTED; }
	job_t *j = post(c, J_CONNECT);
	if (!j) { unlock(c); return PULSE_ERROR_GENERIC; }
	j->s[0] = strdup(connection_params.server_address);
	j->s[1] = strdup(connection_params.conference_name);
	j->s[2] = sdup(connection_params.display_name);
	j->s[3] = sdup(connection_params.pin_code);
	j->result = result_callback_config;
	j->progress = progress_callback_config;
	c->state = ST_CONNECTING;
	c->connect_pending = 1;
	c->abort_connect = 0;
	unlock(c);
	return PULSE_SUCCESS;
}

API uint32_t pulse_get_max_bitrate(void *client)
{
	client_t *c = client;
	if (!c) return 0;
	lock(c);
	uint32_t bps = c->max_bps;
	unlock(c);
	return bps;
}

API void pulse_set_max_bitrate(void *client, uint32_t max_bps)
{
	client_t *c = client;
	if (!c) return;
	lock(c);
	c->max_bps = max_bps;
	unlock(c);
}

API BOOL8 pulse_is_connected(void *client)
{
	client_t *c = client;
	if (!c) return 0;
	lock(c);
	int connected = c->state == ST_CONNECTED;
	unlock(c);
	return connected;
}

API int32_t pulse_disconnect_async(void *client, PulseAsyncOperationResultCallbackConfig result_callback_config,
	PulseOperationProgressCallbackConfig progress_callback_config)
{
	client_t *c = client;
	int err = lock_connected(c);
	if (err)
		return err;
	job_t *j = post(c, J_DISCONNECT);
	if (j) {
		j->result = result_callback_config;
		j->progress = progress_callback_config;
		c->state = ST_DISCONNECTING;
	}
	unlock(c);
	return j ? PULSE_SUCCESS : PULSE_ERROR_GENERIC;
}

API int32_t pulse_disconnect(void *client, PulseOperationProgressCallbackConfig progress_callback_config)
{
	PulseAsyncOperationResultCallbackConfig none = { 0 };
	return pulse_disconnect_async(client, none, progress_callback_config);
}

/* Aborts a pending connect (or else a pending registration); drops a conference in progress. */
API int32_t pulse_cancel_request(void *client)
{
	client_t *c = client;
	int err = PULSE_SUCCESS;
	if (!c)
		return PULSE_ERROR_INVALID_HANDLE;
	lock(c);
	if (c->connect_pending)
		c->abort_connect = 1;
	else if (c->reg_pending)
		c->abort_reg = 1;
	else if (c->state == ST_CONNECTED || c->state == ST_DISCONNECTING) {
		c->state = ST_DISCONNECTING;
		post(c, J_DROP);
	} else
		err = PULSE_ERROR_NOT_CONNECTED;
	pthread_cond_broadcast(&c->cv);
	unlock(c);
	return err;
}

static int32_t mute_input(client_t *c, int *flag, BOOL8 mute)
{
	if (!c)
		return PULSE_ERROR_INVALID_HANDLE;
	lock(c);
	*flag = mute != 0;
	post(c, J_EV_MUTE_STATE);
	unlock(c);
	list_changed(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_mute_audio_input(void *client, BOOL8 mute)
{
	client_t *c = client;
	return mute_input(c, c ? &c->mic_muted : NULL, mute);
}

API int32_t pulse_mute_video_input(void *client, BOOL8 mute)
{
	client_t *c = client;
	return mute_input(c, c ? &c->cam_muted : NULL, mute);
}

API int32_t pulse_session_get_conference_info(void *client, PulseSessionInfo **info_ret)
{
	client_t *c = client;
	int err;
	if (!info_ret) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if ((err = lock_connected(c))) return err;
	PulseSessionInfo *info = calloc(1, sizeof *info);
	if (info) {
		info->conference_name = sdup(c->name);
		info->conference_alias = sdup(c->alias);
		info->conference_server = sdup(c->server);
	}
	unlock(c);
	*info_ret = info;
	return info ? PULSE_SUCCESS : PULSE_ERROR_GENERIC;
}

API void pulse_session_free_conference_info(PulseSessionInfo *info)
{
	if (!info) return;
	free(info->conference_name); free(info->conference_alias); free(info->conference_server);
	free(info->breakout_name); free(info->breakout_description);
	free(info);
}

API int32_t pulse_session_get_chat_enabled(void *client, BOOL32 *state)
{
	int err;
	if (!state) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if ((err = lock_connected(client))) return err;
	*state = 1;
	unlock(client);
	return PULSE_SUCCESS;
}

API int32_t pulse_session_get_role(void *client, int32_t *role)
{
	client_t *c = client;
	int err;
	if (!role) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if ((err = lock_connected(c))) return err;
	*role = c->me.role;
	unlock(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_session_get_service_type(void *client, int32_t *type)
{
	int err;
	if (!type) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if ((err = lock_connected(client))) return err;
	*type = SVC_CONFERENCE;
	unlock(client);
	return PULSE_SUCCESS;
}

API int32_t pulse_session_get_participant_uuid(void *client, uint32_t room_id, char **uuid)
{
	client_t *c = client;
	int err;
	if (!uuid) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if ((err = lock_connected(c))) return err;
	*uuid = room_id == 0 ? strdup(c->me.uuid) : NULL; /* only the main room exists */
	unlock(c);
	return room_id == 0 ? PULSE_SUCCESS : PULSE_ERROR_NOT_ON_LIST;
}

API void pulse_session_free_participant_uuid(char *uuid) { free(uuid); }

static int32_t set_rotation(client_t *c, int index, int32_t rotation)
{
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	if (rotation < 0 || rotation > 3) return PULSE_ERROR_INVALID_MEDIA_ROTATION;
	lock(c);
	c->rotation[index] = rotation;
	unlock(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_media_input_main_set_rotation(void *client, int32_t rotation) { return set_rotation(client, 0, rotation); }
API int32_t pulse_media_input_presentation_set_rotation(void *client, int32_t rotation) { return set_rotation(client, 1, rotation); }

/* A message to everyone reaches the other participants; one to a participant reaches that one (the local one included). */
API int32_t pulse_send_message(void *client, const char *target_participant_uuid, PulseMessageRequest request)
{
	client_t *c = client, *t;
	char uuid[37];
	int err;
	if (request.content_type != 0) return PULSE_ERROR_INVALID_PARAMETER;
	if (!request.payload) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if ((err = lock_connected(c))) return err;
	char *name = sdup(c->me.display_name);
	memcpy(uuid, c->me.uuid, sizeof uuid);
	unlock(c);
	notice_t n = { J_EV_MESSAGE, 0, { request.payload, name, uuid }, c };
	if (empty(target_participant_uuid))
		err = each_in_conference(c, post_notice, &n);
	else if (!(err = lock_participant(c, target_participant_uuid, &t))) {
		n.flag = 1;
		n.skip = NULL;
		post_notice(t, &n);
		participant_done(c, t, 0);
	}
	free(name);
	return err;
}

/* ======================= exports: conference control ======================= */

API int32_t pulse_conference_control_status(void *client, PulseConferenceControlConferenceStatus **response)
{
	client_t *c = client;
	int err;
	if (!response) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if ((err = lock_connected(c))) return err;
	PulseConferenceControlConferenceStatus *st = malloc(sizeof *st);
	if (st) fill_status(c, st);
	unlock(c);
	*response = st;
	return st ? PULSE_SUCCESS : PULSE_ERROR_GENERIC;
}

API void pulse_conference_control_free_status_response(PulseConferenceControlConferenceStatus *ptr) { free(ptr); }

typedef struct { size_t field; int value, mute_guests; } flag_change_t;

static void change_flag(client_t *o, void *arg)
{
	flag_change_t *f = arg;
	*(int *)((char *)o + f->field) = f->value;
	if (f->mute_guests && o->me.role == ROLE_GUEST) {
		o->me.server_muted = f->value;
		post(o, J_EV_MUTE_STATE);
	}
	post(o, J_EV_CONF_UPDATE);
	post(o, J_EV_PARTICIPANTS);
}

/* Sets the flag (a field of client_t) on each client of the conference; muting guests mutes each guest. */
static int32_t set_conference_flag(client_t *c, size_t field, int value, int mute_guests)
{
	flag_change_t f = { field, value, mute_guests };
	return c ? each_in_conference(c, change_flag, &f) : PULSE_ERROR_INVALID_HANDLE;
}

API int32_t pulse_conference_control_lock(void *client) { return set_conference_flag(client, offsetof(client_t, locked), 1, 0); }
API int32_t pulse_conference_control_unlock(void *client) { return set_conference_flag(client, offsetof(client_t, locked), 0, 0); }
API int32_t pulse_conference_control_mute_guests(void *client) { return set_conference_flag(client, offsetof(client_t, guests_muted), 1, 1); }
API int32_t pulse_conference_control_unmute_guests(void *client) { return set_conference_flag(client, offsetof(client_t, guests_muted), 0, 1); }

API int32_t pulse_conference_control_set_guests_can_unmute(void *client, BOOL8 guests_can_unmute)
{
	return set_conference_flag(client, offsetof(client_t, guests_can_unmute), guests_can_unmute != 0, 0);
}

API int32_t pulse_conference_control_participants(void *client, PulseConferenceEventParticipantList **response)
{
	client_t *c = client;
	int err;
	if (!response) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if ((err = lock_connected(c))) return err;
	unlock(c);
	PulseConferenceEventParticipantList *l = make_plist(c);
	*response = l;
	return l ? PULSE_SUCCESS : PULSE_ERROR_GENERIC;
}

/* Accepts the list pointer that was handed out or a copy of its header (C# passes either). */
API void pulse_conference_control_free_participant_list(PulseConferenceEventParticipantList *list)
{
	if (!list || !list->participant_list)
		return;
	plist_block_t *b = (plist_block_t *)((char *)list->participant_list - offsetof(plist_block_t, items));
	for (size_t i = 0; i < b->n; i++) entry_free(b->items[i]);
	free(b);
}

typedef struct { PulseConferenceControlLayoutSvgsResponse hdr; PulseConferenceControlLayoutSvgEntry items[NLAYOUTS]; } svg_block_t;

API int32_t pulse_conference_control_layout_svgs(void *client, PulseConferenceControlLayoutSvgsResponse **response)
{
	int err;
	if (!response) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if ((err = lock_connected(client))) return err;
	unlock(client);
	svg_block_t *b = calloc(1, sizeof *b);
	if (!b) return PULSE_ERROR_GENERIC;
	for (int i = 0; i < NLAYOUTS; i++) {
		char svg[2048];
		int cols = layouts[i].cols, rows = layouts[i].rows, k;
		k = snprintf(svg, sizeof svg, "<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 160 90\">");
		for (int r = 0; r < rows; r++)
			for (int col = 0; col < cols; col++)
				k += snprintf(svg + k, sizeof svg - (size_t)k, "<rect x=\"%d\" y=\"%d\" width=\"%d\" height=\"%d\" rx=\"2\"/>",
					col * 160 / cols + 2, r * 90 / rows + 2, 160 / cols - 4, 90 / rows - 4);
		snprintf(svg + k, sizeof svg - (size_t)k, "</svg>");
		b->items[i].name = strdup(layouts[i].name);
		b->items[i].desc = strdup(svg);
	}
	b->hdr.list_size = NLAYOUTS;
	b->hdr.list = b->items;
	*response = &b->hdr;
	return PULSE_SUCCESS;
}

API void pulse_conference_control_free_layout_svgs_response(PulseConferenceControlLayoutSvgsResponse *ptr)
{
	if (!ptr || !ptr->list)
		return;
	svg_block_t *b = (svg_block_t *)((char *)ptr->list - offsetof(svg_block_t, items));
	for (int i = 0; i < NLAYOUTS; i++) { free(b->items[i].name); free(b->items[i].desc); }
	free(b);
}

API int32_t pulse_conference_control_transform_layout(void *client, PulseConferenceControlTransformLayoutRequest request)
{
	client_t *c = client;
	const char *names[3] = { request.layout, request.host_layout, request.guest_layout };
	int chosen = -1, err;
	if ((err = lock_connected(c))) return err;
	for (int i = 2; i >= 0; i--)
		if (names[i]) {
			int li = layout_index(names[i]);
			if (li < 0) { unlock(c); return PULSE_ERROR_INVALID_PARAMETER; }
			chosen = li;
		}
	if (chosen < 0) { unlock(c); return PULSE_ERROR_MISSING_REQUIRED_PARAMETER; }
	c->layout = chosen;
	post(c, J_EV_LAYOUT);
	unlock(c);
	return PULSE_SUCCESS;
}

/* Disconnects every participant, the local one included. */
API int32_t pulse_conference_control_disconnect(void *client)
{
	notice_t n = { J_REMOTE_END, 0, { "The conference was ended by a host" }, NULL };
	return client ? each_in_conference(client, post_notice, &n) : PULSE_ERROR_INVALID_HANDLE;
}

/* ======================= exports: participant control ======================= */

#define PARTICIPANT_BEGIN(c, uuid) client_t *t; int err = lock_participant((c), (uuid), &t); if (err) return err; participant_t *p = &t->me
#define PARTICIPANT_END(c) return participant_done((c), t, 1)

API int32_t pulse_participant_control_unlock(void *client, const char *target_participant_uuid)
{
	client_t *c = client;
	PARTICIPANT_BEGIN(c, target_participant_uuid);
	(void)p; /* no participant is ever held in the waiting room: nothing to admit */
	return participant_done(c, t, 0);
}

API int32_t pulse_participant_control_dtmf(void *client, const char *target_participant_uuid, const char *dtmf_digits)
{
	client_t *c = client;
	int valid = 0, err;
	if (!dtmf_digits) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	for (const char *d = dtmf_digits; *d; d++)
		valid += strchr("0123456789ABCD#*", *d) != NULL;
	if (!valid) return PULSE_ERROR_INVALID_DTMF_DIGIT; /* other characters are ignored */
	if (empty(target_participant_uuid))
		return (err = lock_connected(c)) ? err : (unlock(c), PULSE_SUCCESS);
	client_t *t;
	if ((err = lock_participant(c, target_participant_uuid, &t))) return err;
	return participant_done(c, t, 0);
}

API int32_t pulse_participant_control_presentation_in_mix(void *client, const char *target_participant_uuid, BOOL32 presentation_in_mix)
{
	client_t *c = client;
	PARTICIPANT_BEGIN(c, target_participant_uuid);
	p->pres_in_mix = presentation_in_mix != 0;
	PARTICIPANT_END(c);
}

API int32_t pulse_participant_control_role(void *client, const char *target_participant_uuid, int32_t role)
{
	client_t *c = client;
	if (role != ROLE_HOST && role != ROLE_GUEST) return PULSE_ERROR_INVALID_PARAMETER;
	PARTICIPANT_BEGIN(c, target_participant_uuid);
	p->role = role;
	if (role == ROLE_GUEST && t->guests_muted && !p->server_muted) {
		p->server_muted = 1;
		post(t, J_EV_MUTE_STATE);
	}
	PARTICIPANT_END(c);
}

API int32_t pulse_participant_control_disconnect(void *client, const char *target_participant_uuid)
{
	client_t *c = client;
	PARTICIPANT_BEGIN(c, target_participant_uuid);
	(void)p;
	job_t *j = post(t, J_REMOTE_END);
	if (j) j->s[0] = strdup("Disconnected by a host");
	t->state = ST_DISCONNECTING;
	return participant_done(c, t, 0);
}

API int32_t pulse_participant_control_buzz(void *client, const char *target_participant_uuid)
{
	client_t *c = client;
	PARTICIPANT_BEGIN(c, target_participant_uuid);
	p->buzz_time = now_us();
	PARTICIPANT_END(c);
}

API int32_t pulse_participant_control_clearbuzz(void *client, const char *target_participant_uuid)
{
	client_t *c = client;
	PARTICIPANT_BEGIN(c, target_participant_uuid);
	p->buzz_time = 0;
	PARTICIPANT_END(c);
}

static int32_t set_floor(client_t *c, const char *target_participant_uuid, int take)
{
	PARTICIPANT_BEGIN(c, target_participant_uuid);
	p->presenting = take;
	unlock(t);
	list_changed(c);
	share_update(t);
	client_unref(t);
	return PULSE_SUCCESS;
}

API int32_t pulse_participant_control_take_floor(void *client, const char *target_participant_uuid) { return set_floor(client, target_participant_uuid, 1); }
API int32_t pulse_participant_control_release_floor(void *client, const char *target_participant_uuid) { return set_floor(client, target_participant_uuid, 0); }

API int32_t pulse_participant_control_preferred_aspect_ratio_from_size(void *client, const char *target_participant_uuid,
	uint32_t width, uint32_t height)
{
	client_t *c = client;
	if (!width || !height) return PULSE_ERROR_INVALID_PARAMETER;
	PARTICIPANT_BEGIN(c, target_participant_uuid);
	p->aspect_w = width;
	p->aspect_h = height;
	return participant_done(c, t, 0);
}

/* An unmute asks the app first when it registered an unmute-approval callback. */
API int32_t pulse_participant_control_remote_audio_mute(void *client, const char *target_participant_uuid, BOOL32 mute)
{
	client_t *c = client;
	PARTICIPANT_BEGIN(c, target_participant_uuid);
	if (!mute && t->slot[S_UNMUTE_APPROVAL].func) {
		post(t, J_UNMUTE_APPROVAL);
		return participant_done(c, t, 0);
	}
	p->server_muted = mute != 0;
	post(t, J_EV_MUTE_STATE);
	PARTICIPANT_END(c);
}

API int32_t pulse_participant_control_remote_video_mute(void *client, const char *target_participant_uuid, BOOL32 mute)
{
	client_t *c = client;
	PARTICIPANT_BEGIN(c, target_participant_uuid);
	p->video_muted = mute != 0;
	PARTICIPANT_END(c);
}

API int32_t pulse_participant_control_spotlight_on(void *client, const char *target_participant_uuid)
{
	client_t *c = client;
	PARTICIPANT_BEGIN(c, target_participant_uuid);
	p->spotlight = now_us();
	PARTICIPANT_END(c);
}

API int32_t pulse_participant_control_spotlight_off(void *client, const char *target_participant_uuid)
{
	client_t *c = client;
	PARTICIPANT_BEGIN(c, target_participant_uuid);
	p->spotlight = 0;
	PARTICIPANT_END(c);
}

/* ======================= exports: options (callback setters and flags) ======================= */

static int32_t set_slot(void *client, int id, void *func, void *ctx)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	lock(c);
	c->slot[id].func = func;
	c->slot[id].ctx = ctx;
	unlock(c);
	return PULSE_SUCCESS;
}

#define SETTER_CONFIG(name, id) \
	API int32_t name(void *client, PulseCallbackConfig config) { return set_slot(client, id, config.func, config.user_context); }
#define SETTER_FUNC(name, id) \
	API int32_t name(void *client, void *func, void *user_context) { return set_slot(client, id, func, user_context); }

SETTER_CONFIG(pulse_options_set_version_callback, S_VERSION)
SETTER_CONFIG(pulse_options_set_conference_state_callback, S_CONF_STATE)
SETTER_CONFIG(pulse_options_set_registration_state_callback, S_REG_STATE)
SETTER_CONFIG(pulse_options_set_tls_degrade_approval_callback, S_TLS)
SETTER_CONFIG(pulse_options_set_pin_code_request_callbacks, S_PIN)
SETTER_FUNC(pulse_options_set_conference_event_message_received_callback, S_MESSAGE)
SETTER_FUNC(pulse_options_set_conference_event_conference_update_callback, S_CONF_UPDATE)
SETTER_FUNC(pulse_options_set_conference_event_participant_list_updated_callback, S_PLIST)
SETTER_FUNC(pulse_options_set_conference_event_participant_create_callback, S_PCREATE)
SETTER_FUNC(pulse_options_set_conference_event_participant_delete_callback, S_PDELETE)
SETTER_FUNC(pulse_options_set_conference_event_remote_disconnect_callback, S_REMOTE_DISC)
SETTER_FUNC(pulse_options_set_conference_event_presentation_start_callback, S_PRES_START)
SETTER_FUNC(pulse_options_set_conference_event_presentation_stop_callback, S_PRES_STOP)
SETTER_FUNC(pulse_options_set_conference_event_layout_callback, S_LAYOUT)
SETTER_FUNC(pulse_options_set_conference_event_stage_callback, S_STAGE)
SETTER_FUNC(pulse_options_set_breakout_room_pre_transfer_callback, S_BR_PRE)
SETTER_FUNC(pulse_options_set_breakout_room_post_transfer_callback, S_BR_POST)
SETTER_FUNC(pulse_options_set_audio_unmute_approval_callback, S_UNMUTE_APPROVAL)
SETTER_FUNC(pulse_options_set_audio_mute_state_changed_callback, S_MUTE_STATE)

API int32_t pulse_options_set_registrations_events_callbacks(void *client, PulseRegistrationsEventCallbackConfig config)
{
	int32_t err = set_slot(client, S_REG_INCOMING, config.registrations_event_incoming_callback,
		config.registrations_event_incoming_callback_user_context);
	return err ? err : set_slot(client, S_REG_CANCELLED, config.registrations_event_incoming_cancelled_callback,
		config.registrations_event_incoming_cancelled_callback_user_context);
}

API int32_t pulse_options_set_sso_provider_callbacks(void *client, PulseSSOProviderCallbackConfig config)
{
	int32_t err = set_slot(client, S_SSO_SELECT, config.selection_callback, config.selection_callback_user_context);
	return err ? err : set_slot(client, S_SSO_REQUEST, config.request_callback, config.request_callback_user_context);
}

API int32_t pulse_options_set_storage_callbacks(void *client, PulseStorageCallbackConfig config)
{
	int32_t err = set_slot(client, S_STORE_SET, config.set_data_callback, config.set_data_callback_user_context);
	return err ? err : set_slot(client, S_STORE_GET, config.get_data_callback, config.get_data_callback_user_context);
}

static int32_t set_flag(client_t *c, BOOL32 *flag, BOOL32 value)
{
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	lock(c);
	*flag = value != 0;
	unlock(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_options_set_direct_media_supported(void *client, BOOL32 enable) { client_t *c = client; return set_flag(c, c ? &c->direct_media : NULL, enable); }

API int32_t pulse_options_set_application_user_agent_string(void *client, const char *user_agent_string)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	if (empty(user_agent_string)) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	lock(c);
	free(c->user_agent);
	c->user_agent = strdup(user_agent_string);
	unlock(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_options_set_participant_list_sorting(void *client, const PulseParticipantListSortingConfig *config)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	if (!config) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if (config->order != 0 && config->order != 1) return PULSE_ERROR_INVALID_PARAMETER;
	lock(c);
	c->sorting = *config;
	unlock(c);
	return PULSE_SUCCESS;
}

/* ======================= exports: devices ======================= */

typedef struct { int n; PulseDevice dev[NDEV]; } device_iterator_t;

API int32_t pulse_device_iterator_new(void *client, int32_t media_type, int32_t media_direction, device_iterator_t **p_iterator)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	if (!p_iterator) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if (media_type != MEDIA_AUDIO && media_type != MEDIA_VIDEO) return PULSE_ERROR_INVALID_MEDIA_TYPE;
	if (media_direction != DIR_INPUT && media_direction != DIR_OUTPUT) return PULSE_ERROR_INVALID_MEDIA_DIRECTION;
	device_iterator_t *it = calloc(1, sizeof *it);
	if (!it) return PULSE_ERROR_GENERIC;
	lock(c);
	for (int i = 0, first = 1; i < NDEV; i++) {
		device_t *d = &c->dev[i];
		if (d->type != media_type || d->dir != media_direction)
			continue;
		PulseDevice *o = &it->dev[it->n++];
		o->on_list = 1;
		o->media_type = d->type;
		o->media_direction = d->dir;
		o->id = d->id;
		o->is_default = first;
		first = 0;
		snprintf(o->name_buf, sizeof o->name_buf, "%s", d->name);
		o->name = o->name_buf;
	}
	unlock(c);
	*p_iterator = it;
	return PULSE_SUCCESS;
}

API int32_t pulse_device_iterator_foreach(device_iterator_t *iterator, PulseDeviceIteratorFunc func, void *user_context)
{
	if (!iterator) return PULSE_ERROR_INVALID_HANDLE;
	if (!func) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	for (int i = 0; i < iterator->n; i++)
		func(iterator->dev[i], user_context);
	return PULSE_SUCCESS;
}

API void pulse_device_iterator_free(device_iterator_t *iterator) { free(iterator); }

API PulseDevice *pulse_device_copy(PulseDevice device)
{
	PulseDevice *d = malloc(sizeof *d);
	if (!d) return NULL;
	*d = device;
	snprintf(d->name_buf, sizeof d->name_buf, "%s", device.name ? device.name : device.name_buf);
	d->name = d->name_buf;
	return d;
}

API void pulse_device_free(PulseDevice *device) { free(device); }

static int slot_for_type(int32_t media_type) { return media_type == MEDIA_VIDEO ? S_DEVLIST_VIDEO : media_type == MEDIA_AUDIO ? S_DEVLIST_AUDIO : -1; }
static int slot_for_dir(int32_t direction) { return direction == DIR_INPUT ? S_LEVEL_IN : direction == DIR_OUTPUT ? S_LEVEL_OUT : -1; }

API int32_t pulse_register_device_list_changed_callback(void *client, int32_t media_type, void *func, void *user_context)
{
	int id = slot_for_type(media_type);
	return id < 0 ? PULSE_ERROR_INVALID_MEDIA_TYPE : set_slot(client, id, func, user_context);
}

API int32_t pulse_register_device_error_callback(void *client, void *func, void *user_context) { return set_slot(client, S_DEV_ERROR, func, user_context); }

API int32_t pulse_register_device_audio_level_callback(void *client, int32_t direction, uint32_t window_size, void *func, void *user_context)
{
	int id = slot_for_dir(direction);
	(void)window_size;
	return id < 0 ? PULSE_ERROR_INVALID_MEDIA_DIRECTION : set_slot(client, id, func, user_context);
}

API int32_t pulse_deregister_device_audio_level_callback(void *client, int32_t direction)
{
	int id = slot_for_dir(direction);
	return id < 0 ? PULSE_ERROR_INVALID_MEDIA_DIRECTION : set_slot(client, id, NULL, NULL);
}

/* ======================= exports: device sessions, desktop sharing, video handles ======================= */

static device_t *find_device(client_t *c, uint32_t id) /* lock held */
{
	for (int i = 0; i < NDEV; i++)
		if (c->dev[i].id == id)
			return &c->dev[i];
	return NULL;
}

/* One device of a kind feeds a content at a time: connecting another replaces it. */
API int32_t pulse_device_session_connect_device(void *client, PulseDevice device, int32_t media_content)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	if (media_content < 0 || media_content >= CONTENT_MAX) return PULSE_ERROR_INVALID_MEDIA_CONTENT_TYPE;
	lock(c);
	device_t *d = find_device(c, device.id);
	if (!d || d->type != device.media_type || d->dir != device.media_direction) { unlock(c); return PULSE_ERROR_INVALID_MEDIA_DEVICE_ID; }
	for (int i = 0; i < NDEV; i++)
		if (c->dev[i].type == d->type && c->dev[i].dir == d->dir)
			c->dev[i].content_mask &= ~(1u << media_content);
	d->content_mask |= 1u << media_content;
	unlock(c);
	list_changed(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_device_session_is_connected(void *client, PulseDevice device, int32_t content_type, BOOL32 *is_connected)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	if (!is_connected) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if (content_type < 0 || content_type >= CONTENT_MAX) return PULSE_ERROR_INVALID_MEDIA_CONTENT_TYPE;
	lock(c);
	device_t *d = find_device(c, device.id);
	int ok = d && d->type == device.media_type && d->dir == device.media_direction;
	if (ok) *is_connected = (d->content_mask >> content_type) & 1u;
	unlock(c);
	return ok ? PULSE_SUCCESS : PULSE_ERROR_INVALID_MEDIA_DEVICE_ID;
}

static int32_t disconnect_devices(client_t *c, int type, int dir /* -1: both */, int32_t content)
{
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	if (content < 0 || content >= CONTENT_MAX) return PULSE_ERROR_INVALID_MEDIA_CONTENT_TYPE;
	lock(c);
	for (int i = 0; i < NDEV; i++)
		if (c->dev[i].type == type && (dir < 0 || c->dev[i].dir == dir))
			c->dev[i].content_mask &= ~(1u << content);
	unlock(c);
	list_changed(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_device_session_disconnect_main_video(void *client, int32_t media_content, int32_t media_direction)
{
	if (media_direction != DIR_INPUT && media_direction != DIR_OUTPUT) return PULSE_ERROR_INVALID_MEDIA_DIRECTION;
	return disconnect_devices(client, MEDIA_VIDEO, media_direction, media_content);
}

API int32_t pulse_device_session_disconnect_main_audio(void *client) { return disconnect_devices(client, MEDIA_AUDIO, -1, CONTENT_MAIN); }

API int32_t pulse_device_session_connect_desktop_audio_input(void *client, uint64_t pid) /* pid 0: all desktop audio */
{
	client_t *c = client;
	int err = lock_connected(c);
	if (err) return err;
	c->desktop_audio = 1;
	c->desktop_audio_pid = pid;
	unlock(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_device_session_disconnect_desktop_audio_input(void *client)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	lock(c);
	c->desktop_audio = 0;
	unlock(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_device_session_connect_desktop_video_input(void *client, uint64_t handle, int32_t type)
{
	client_t *c = client;
	int err;
	if (type != 0 && type != 1) return PULSE_ERROR_INVALID_PARAMETER; /* PULSE_DISPLAY, PULSE_WINDOW */
	if (type == 1 && !handle) return PULSE_ERROR_INVALID_HANDLE;
	if ((err = lock_connected(c))) return err;
	c->desktop_video = 1;
	c->desktop_video_handle = handle;
	c->desktop_video_type = type;
	unlock(c);
	share_update(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_device_session_disconnect_desktop_video_input(void *client)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	lock(c);
	c->desktop_video = 0;
	unlock(c);
	share_update(c);
	return PULSE_SUCCESS;
}

/* Rendering surfaces: the stand-in only keeps their size (none until resized, when created with
 * a size of 0 or less, as the app does); nothing is drawn. */
API void *pulse_device_session_create_video_handle(void *client, int32_t media_content, int32_t width, int32_t height, uint64_t color)
{
	client_t *c = client;
	if (!c || media_content < 0 || media_content >= CONTENT_MAX)
		return NULL;
	if (width <= 0 || height <= 0) width = height = 0;
	vhandle_t *h = calloc(1, sizeof *h);
	if (!h) return NULL;
	h->content = media_content;
	h->width = width;
	h->height = height;
	h->color = color;
	lock(c);
	h->next = c->handles;
	c->handles = h;
	unlock(c);
	return h;
}

API int32_t pulse_device_session_resize_video_handle(void *client, void *handle, int32_t width, int32_t height)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	if (width <= 0 || height <= 0) return PULSE_ERROR_INVALID_PARAMETER;
	lock(c);
	vhandle_t *h = c->handles;
	while (h && h != handle) h = h->next;
	if (h) { h->width = width; h->height = height; }
	unlock(c);
	return h ? PULSE_SUCCESS : PULSE_ERROR_INVALID_HANDLE;
}

API int32_t pulse_device_session_release_video_handle(void *client, void *handle)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	lock(c);
	vhandle_t **pp = &c->handles;
	while (*pp && *pp != handle) pp = &(*pp)->next;
	vhandle_t *h = *pp;
	if (h) *pp = h->next;
	unlock(c);
	free(h);
	return h ? PULSE_SUCCESS : PULSE_ERROR_INVALID_HANDLE;
}

/* ======================= exports: data sessions (raw frames) ======================= */
/* A frame pushed for a content is handed to the next pull of that content (loopback). */

API PulseDataSessionConfig *pulse_data_session_config_new(int32_t session_type_mask)
{
	PulseDataSessionConfig *cfg = calloc(1, sizeof *cfg);
	if (cfg) cfg->session_type_mask = session_type_mask;
	return cfg;
}

API void pulse_data_session_config_free(PulseDataSessionConfig *config)
{
	if (!config) return;
	free(config->audio_caps);
	free(config->video_caps);
	free(config);
}

/* Caps such as "video/x-raw, format=BGRA, width=1280, height=720, framerate=30/1". */
API int32_t pulse_data_session_config_video_from_caps(PulseDataSessionConfig *config, const char *caps)
{
	const char *v;
	if (!config) return PULSE_ERROR_INVALID_HANDLE;
	if (!caps) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if (strncmp(caps, "video/", 6)) return PULSE_ERROR_INVALID_DEVICE_CAPS_STRING;
	free(config->video_caps);
	config->video_caps = strdup(caps);
	if ((v = strstr(caps, "width="))) config->dimensions.width = (uint32_t)strtoul(v + 6, NULL, 10);
	if ((v = strstr(caps, "height="))) config->dimensions.height = (uint32_t)strtoul(v + 7, NULL, 10);
	if ((v = strstr(caps, "framerate="))) {
		char *end;
		config->framerate.numerator = (uint32_t)strtoul(v + 10, &end, 10);
		config->framerate.denominator = *end == '/' ? (uint32_t)strtoul(end + 1, NULL, 10) : 1;
	}
	return PULSE_SUCCESS;
}

static int32_t connect_data_session(client_t *c, PulseDataSessionConfig *config, int32_t content, int output)
{
	if (!c || !config) return PULSE_ERROR_INVALID_HANDLE;
	if (content < 0 || content >= CONTENT_MAX) return PULSE_ERROR_INVALID_MEDIA_CONTENT_TYPE;
	lock(c);
	dsession_t *s = &c->ds[content];
	if (output) s->out = 1; else s->in = 1;
	s->width = config->dimensions.width;
	s->height = config->dimensions.height;
	unlock(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_data_session_connect_input(void *client, PulseDataSessionConfig *config, int32_t media_content) { return connect_data_session(client, config, media_content, 0); }
API int32_t pulse_data_session_connect_output(void *client, PulseDataSessionConfig *config, int32_t media_content) { return connect_data_session(client, config, media_content, 1); }

API int32_t pulse_data_session_disconnect(void *client, int32_t media_type, int32_t media_direction, int32_t media_content)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	if (media_type != MEDIA_AUDIO && media_type != MEDIA_VIDEO) return PULSE_ERROR_INVALID_MEDIA_TYPE;
	if (media_content < 0 || media_content >= CONTENT_MAX) return PULSE_ERROR_INVALID_MEDIA_CONTENT_TYPE;
	lock(c);
	dsession_t *s = &c->ds[media_content];
	if (media_direction == DIR_OUTPUT) s->out = 0; else s->in = 0;
	if (!s->in && !s->out) { free(s->frame); s->frame = NULL; }
	pthread_cond_broadcast(&c->cv);
	unlock(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_data_session_push_frame(void *client, PulseDataSessionFrame frame, int32_t media_content)
{
	client_t *c = client;
	PulseDataSessionFrameData *fd = frame.video.data ? &frame.video : &frame.audio;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	if (media_content < 0 || media_content >= CONTENT_MAX) return PULSE_ERROR_INVALID_MEDIA_CONTENT_TYPE;
	if (!fd->data || fd->data_size <= 0) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	void *copy = malloc((size_t)fd->data_size);
	if (!copy) return PULSE_ERROR_GENERIC;
	memcpy(copy, fd->data, (size_t)fd->data_size);
	lock(c);
	dsession_t *s = &c->ds[media_content];
	if (!s->in && !s->out) { unlock(c); free(copy); return PULSE_ERROR_NOT_CONFIGURED; }
	free(s->frame);
	s->frame = copy;
	s->frame_size = fd->data_size;
	PulseDataSessionConfig *u = frame.update_config;
	s->fw = u && u->dimensions.width ? u->dimensions.width : s->width;
	s->fh = u && u->dimensions.height ? u->dimensions.height : s->height;
	pthread_cond_broadcast(&c->cv);
	unlock(c);
	return PULSE_SUCCESS;
}

typedef struct { PulseDataSessionFrameData fd; int32_t width, height; } frame_block_t;

API int32_t pulse_data_session_pull_frame_data(void *client, int32_t media_type, frame_block_t **out_frame_data,
	int32_t media_content, uint64_t timeout /* ms */)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	if (!out_frame_data) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if (media_type != MEDIA_AUDIO && media_type != MEDIA_VIDEO) return PULSE_ERROR_INVALID_MEDIA_TYPE;
	if (media_content < 0 || media_content >= CONTENT_MAX) return PULSE_ERROR_INVALID_MEDIA_CONTENT_TYPE;
	*out_frame_data = NULL;
	frame_block_t *f = calloc(1, sizeof *f);
	if (!f) return PULSE_ERROR_GENERIC;
	struct timespec dl = deadline_in(timeout);
	lock(c);
	dsession_t *s = &c->ds[media_content];
	while ((s->in || s->out) && !s->frame && !c->quit)
		if (pthread_cond_timedwait(&c->cv, &c->mu, &dl) == ETIMEDOUT)
			break;
	int err = !s->in && !s->out ? PULSE_ERROR_NOT_CONFIGURED : !s->frame ? PULSE_ERROR_NET_TIMEOUT : PULSE_SUCCESS;
	if (!err) {
		f->fd.data = s->frame;
		f->fd.data_size = s->frame_size;
		f->width = (int32_t)s->fw;
		f->height = (int32_t)s->fh;
		s->frame = NULL;
	}
	unlock(c);
	if (err) free(f); else *out_frame_data = f;
	return err;
}

API void pulse_data_session_frame_data_free(frame_block_t *frame_data)
{
	if (!frame_data) return;
	free(frame_data->fd.data);
	free(frame_data);
}

API BOOL8 pulse_frame_data_get_resolution(frame_block_t *frame_data, int32_t *width, int32_t *height)
{
	if (!frame_data || !width || !height) return 0;
	*width = frame_data->width;
	*height = frame_data->height;
	return 1;
}

/* ======================= exports: statistics ======================= */

static void fill_tx(PulseMediaTxStats *t, float secs, uint64_t since, uint64_t now, uint32_t bps, float window,
	const char *codec, uint32_t w, uint32_t h, double fps)
{
	t->ts_s = secs;
	t->first_rtp_activity = since;
	t->last_rtp_activity = now;
	t->total_bitrate = t->windowed_bitrate = t->instant_bitrate = bps;
	t->total_bytes = (uint64_t)((double)bps * secs / 8.0);
	t->total_packets_sent = t->total_bytes / 1200u;
	t->window_size = window;
	t->windowed_bytes = (uint64_t)((double)bps * (window < secs ? window : secs) / 8.0);
	t->windowed_packets_sent = t->windowed_bytes / 1200u;
	t->encoding_name = codec;
	t->width = w;
	t->height = h;
	t->framerate = fps;
}

/* What the client sends follows its connected, unmuted devices and the bitrate limit; nothing is received. */
API PulseMediaStats *pulse_media_stats_get(void *client, uint32_t window_size, BOOL32 conceal_resets)
{
	client_t *c = client;
	(void)conceal_resets;
	if (lock_connected(c)) return NULL;
	PulseMediaStats *st = calloc(1, sizeof *st);
	if (!st) { unlock(c); return NULL; }
	uint64_t now = now_us();
	float secs = (float)(now - c->connected_at) / 1e6f, window = (float)window_size;
	int cam = c->cam_muted || c->me.video_muted ? -1 : device_on(c, MEDIA_VIDEO, DIR_INPUT);
	int mic = c->mic_muted || c->me.server_muted ? -1 : device_on(c, MEDIA_AUDIO, DIR_INPUT);
	if (cam >= 0) {
		uint32_t w = c->dev[cam].width, h = c->dev[cam].height, bps = w * h * 30u / 10u; /* about 0.1 bit per pixel */
		if (c->max_bps && bps > c->max_bps) bps = c->max_bps;
		fill_tx(&st->video_tx, secs, c->connected_at, now, bps, window, "VP8", w, h, 30.0);
	}
	if (mic >= 0)
		fill_tx(&st->audio_tx, secs, c->connected_at, now, 64000u, window, "opus", 0, 0, 0.0);
	st->audio_rx.ts_s = st->video_rx.ts_s = st->slides_rx.ts_s = secs;
	st->audio_rx.window_size = st->video_rx.window_size = st->slides_rx.window_size = window;
	unlock(c);
	return st;
}

API void pulse_media_stats_free(PulseMediaStats *stats) { free(stats); }

/* ======================= exports: registration and directory ======================= */

API int32_t pulse_register_async(void *client, PulseRegistrationRequest registration_request,
	PulseAsyncOperationResultCallbackConfig result_callback_config, PulseOperationProgressCallbackConfig progress_callback_config)
{
	client_t *c = client;
	PulseRegistrationRequest *r = &registration_request;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	if (empty(r->alias) || empty(r->host) || (!r->use_sso && (empty(r->username) || !r->password)))
		return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	lock(c);
	if (c->reg_pending || c->reg_state != ST_DISCONNECTED) { unlock(c); return PULSE_ERROR_ALREADY_CONNECTED; }
	job_t *j = post(c, J_REGISTER);
	if (!j) { unlock(c); return PULSE_ERROR_GENERIC; }
	j->s[0] = strdup(r->alias);
	j->s[1] = strdup(r->host);
	j->s[2] = sdup(r->username);
	j->s[3] = sdup(r->password);
	j->flag = r->use_sso != 0;
	j->result = result_callback_config;
	j->progress = progress_callback_config;
	c->reg_pending = 1;
	c->abort_reg = 0;
	c->reg_state = ST_CONNECTING;
	unlock(c);
	return PULSE_SUCCESS;
}

/* Ends the registration; a registration still pending is aborted first. */
API int32_t pulse_deregister_async(void *client, PulseAsyncOperationResultCallbackConfig result_callback_config,
	PulseOperationProgressCallbackConfig progress_callback_config)
{
	client_t *c = client;
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	lock(c);
	if (!c->reg_pending && c->reg_state != ST_CONNECTED) { unlock(c); return PULSE_ERROR_NOT_CONNECTED; }
	if (c->reg_pending) {
		c->abort_reg = 1;
		pthread_cond_broadcast(&c->cv);
	} else
		c->reg_state = ST_DISCONNECTING;
	job_t *j = post(c, J_DEREGISTER);
	if (j) {
		j->result = result_callback_config;
		j->progress = progress_callback_config;
	}
	unlock(c);
	return j ? PULSE_SUCCESS : PULSE_ERROR_GENERIC;
}

static int lock_registered(client_t *c)
{
	if (!c) return PULSE_ERROR_INVALID_HANDLE;
	lock(c);
	if (c->reg_state != ST_CONNECTED) { unlock(c); return PULSE_ERROR_NOT_CONNECTED; }
	return PULSE_SUCCESS;
}

typedef struct { PulseRegistrationAliasList hdr; int n; PulseRegistrationAlias items[]; } alias_block_t;

/* Case-insensitive substring match on alias or description; a limit of 0 or less means no limit. */
API int32_t pulse_registrations_query_alias(void *client, const char *query, int32_t device_alias_limit,
	int32_t service_alias_limit, PulseRegistrationAliasList **result_out)
{
	client_t *c = client;
	int err, ndev = 0, nsvc = 0;
	if (!result_out) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	*result_out = NULL;
	if (!query) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if ((err = lock_registered(c))) return err;
	alias_block_t *b = calloc(1, sizeof *b + sizeof b->items[0] * (size_t)c->ndir);
	if (!b) { unlock(c); return PULSE_ERROR_GENERIC; }
	for (int i = 0; i < c->ndir; i++) {
		dir_entry_t *e = &c->dir[i];
		int *count = e->type == ALIAS_DEVICE ? &ndev : &nsvc;
		int limit = e->type == ALIAS_DEVICE ? device_alias_limit : service_alias_limit;
		if (!(contains_nocase(e->alias, query) || contains_nocase(e->description, query)) || (limit > 0 && *count >= limit))
			continue;
		PulseRegistrationAlias *a = &b->items[b->n++];
		a->type = e->type;
		a->alias = strdup(e->alias);
		a->description = sdup(e->description);
		(*count)++;
	}
	unlock(c);
	b->hdr.list = b->items;
	b->hdr.size = b->n;
	*result_out = &b->hdr;
	return PULSE_SUCCESS;
}

API void pulse_registration_alias_list_free(PulseRegistrationAliasList *ptr)
{
	if (!ptr || !ptr->list)
		return;
	alias_block_t *b = (alias_block_t *)((char *)ptr->list - offsetof(alias_block_t, items));
	for (int i = 0; i < b->n; i++) { free(b->items[i].alias); free(b->items[i].description); }
	free(b);
}

API int32_t pulse_registrations_get_display_name(void *client, char **display_name)
{
	client_t *c = client;
	int err;
	if (!display_name) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if ((err = lock_registered(c))) return err;
	*display_name = strdup(c->reg_display);
	unlock(c);
	return PULSE_SUCCESS;
}

API int32_t pulse_registrations_get_connected_server(void *client, char **connected_server)
{
	client_t *c = client;
	int err;
	if (!connected_server) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if ((err = lock_registered(c))) return err;
	*connected_server = strdup(c->reg_host);
	unlock(c);
	return PULSE_SUCCESS;
}

API void pulse_registrations_display_name_free(char *display_name) { free(display_name); }
API void pulse_registrations_connected_server_free(char *connected_server) { free(connected_server); }

/* ======================= exports: error text ======================= */

API const char *pulse_strerror(int32_t err)
{
	return err >= 0 && err < PULSE_ERROR_MAX ? error_texts[err] : "Unknown error";
}

/* ======================= exports: line channel between processes ======================= */

typedef struct {
	int fd, wake[2]; volatile int cancelled; char path[108]; dev_t dev; ino_t ino; char *buf; uint32_t size;
} ipc_t;

static int ipc_path(const char *name, char *out, size_t n)
{
	const char *dir = getenv("XDG_RUNTIME_DIR");
	struct stat st;
	if (empty(dir) || stat(dir, &st) || !S_ISDIR(st.st_mode))
		dir = "/tmp";
	int k = snprintf(out, n, "%s/pulse-ipc-%u-", dir, (unsigned)getuid());
	if (k < 0 || (size_t)k + strlen(name) + 6 > n)
		return -1;
	for (const char *p = name; *p; p++)
		out[k++] = isalnum((unsigned char)*p) || strchr("-_.", *p) ? *p : '_';
	strcpy(out + k, ".sock");
	return 0;
}

/* Opens the channel for reading: lines written to it until pulse_ipc_free are read one by one. */
API void *pulse_ipc_new(const char *name, uint32_t size)
{
	struct sockaddr_un addr = { .sun_family = AF_UNIX };
	struct stat st;
	ipc_t *h;
	if (empty(name) || !(h = calloc(1, sizeof *h)))
		return NULL;
	h->fd = h->wake[0] = h->wake[1] = -1;
	h->size = size < 64 ? 64 : size;
	if (ipc_path(name, h->path, sizeof h->path) || !(h->buf = malloc(h->size)))
		goto fail;
	strcpy(addr.sun_path, h->path);
	if ((h->fd = socket(AF_UNIX, SOCK_STREAM | SOCK_NONBLOCK | SOCK_CLOEXEC, 0)) < 0)
		goto fail;
	unlink(h->path); /* a channel left over from a process that ended */
	if (bind(h->fd, (struct sockaddr *)&addr, sizeof addr) || listen(h->fd, 16) || stat(h->path, &st)
		|| pipe2(h->wake, O_NONBLOCK | O_CLOEXEC))
		goto fail;
	h->dev = st.st_dev;
	h->ino = st.st_ino;
	return h;
fail:
	if (h->fd >= 0) { close(h->fd); unlink(h->path); }
	if (h->wake[0] >= 0) { close(h->wake[0]); close(h->wake[1]); }
	free(h->buf);
	free(h);
	return NULL;
}

API void pulse_ipc_free(ipc_t *h)
{
	struct stat st;
	if (!h) return;
	if (!stat(h->path, &st) && st.st_dev == h->dev && st.st_ino == h->ino)
		unlink(h->path);
	close(h->fd);
	close(h->wake[0]);
	close(h->wake[1]);
	free(h->buf);
	free(h);
}

/* Writes one line (a '\n' is added when missing) to the channel's reader. */
API int32_t pulse_ipc_write_line(const char *name, const char *line)
{
	struct sockaddr_un addr = { .sun_family = AF_UNIX };
	if (empty(name) || !line) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	if (ipc_path(name, addr.sun_path, sizeof addr.sun_path)) return PULSE_ERROR_INVALID_PARAMETER;
	int fd = socket(AF_UNIX, SOCK_STREAM | SOCK_CLOEXEC, 0);
	if (fd < 0) return PULSE_ERROR_GENERIC;
	if (connect(fd, (struct sockaddr *)&addr, sizeof addr)) { close(fd); return PULSE_ERROR_NET_COULDNT_CONNECT; }
	size_t n = strlen(line);
	int err = PULSE_SUCCESS;
	for (int part = 0; part < 2 && !err; part++) {
		const char *p = part ? "\n" : line;
		size_t left = part ? (n && line[n - 1] == '\n' ? 0 : 1) : n;
		while (left) {
			ssize_t w = send(fd, p, left, MSG_NOSIGNAL);
			if (w < 0 && errno == EINTR) continue;
			if (w <= 0) { err = PULSE_ERROR_NET_SEND_ERROR; break; }
			p += w;
			left -= (size_t)w;
		}
	}
	close(fd);
	return err;
}

/* Waits for a line, checking for cancel at least every wakeup_ms; timeout_ms 0 waits without limit.
 * The line (without its '\n') stays valid until the next read or pulse_ipc_free. */
API int32_t pulse_ipc_read_line(ipc_t *h, char **line_out, size_t *len_out, uint32_t wakeup_ms, uint32_t timeout_ms)
{
	int conn = -1, err;
	size_t n = 0;
	if (!h) return PULSE_ERROR_INVALID_HANDLE;
	if (!line_out) return PULSE_ERROR_MISSING_REQUIRED_PARAMETER;
	uint64_t start = mono_ms();
	if (!wakeup_ms) wakeup_ms = 100;
	for (;;) {
		if (h->cancelled) { err = PULSE_ERROR_PROCESS_ABORTED; break; }
		uint64_t spent = mono_ms() - start;
		if (timeout_ms && spent >= timeout_ms) { err = PULSE_ERROR_NET_TIMEOUT; break; }
		int wait = (int)(timeout_ms && timeout_ms - spent < wakeup_ms ? timeout_ms - spent : wakeup_ms);
		struct pollfd pf[2] = { { conn >= 0 ? conn : h->fd, POLLIN, 0 }, { h->wake[0], POLLIN, 0 } };
		int r = poll(pf, 2, wait);
		if (r < 0 && errno != EINTR) { err = PULSE_ERROR_NET_RECV_ERROR; break; }
		if (r <= 0 || !(pf[0].revents & (POLLIN | POLLHUP | POLLERR)))
			continue;
		if (conn < 0) {
			conn = accept4(h->fd, NULL, NULL, SOCK_NONBLOCK | SOCK_CLOEXEC);
			n = 0;
			continue;
		}
		ssize_t got = read(conn, h->buf + n, h->size - 1 - n);
		if (got < 0) {
			if (errno == EAGAIN || errno == EINTR) continue;
			close(conn);
			conn = -1;
			continue;
		}
		n += (size_t)got;
		char *nl = memchr(h->buf, '\n', n);
		if (!nl && got > 0 && n < h->size - 1)
			continue;
		if (!nl && !n) { close(conn); conn = -1; continue; } /* a writer that sent nothing */
		size_t len = nl ? (size_t)(nl - h->buf) : n;
		while (len && h->buf[len - 1] == '\r') len--;
		h->buf[len] = 0;
		*line_out = h->buf;
		if (len_out) *len_out = len;
		err = PULSE_SUCCESS;
		break;
	}
	if (conn >= 0) close(conn);
	return err;
}

/* Makes a pending read (and every later one on this handle) return PULSE_ERROR_PROCESS_ABORTED. */
API int32_t pulse_ipc_cancel_read(ipc_t *h)
{
	if (!h) return PULSE_ERROR_INVALID_HANDLE;
	h->cancelled = 1;
	if (write(h->wake[1], "x", 1) < 0 && errno != EAGAIN)
		return PULSE_ERROR_GENERIC;
	return PULSE_SUCCESS;
}
