/*
 * Mirrors a full participant record exactly as the native side lays it out. Strings travel as
 * UTF-8 pointers, flags as single bytes, counters as 64-bit values, and the audio mix list is
 * embedded inline. Field order fixes every offset. Inserting, removing or resizing any field
 * breaks reads of every field after it.
 */
using System;
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

/// <summary>
/// The fields are internal even though the struct is public, so only this assembly can read them.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct PulseConferenceControlParticipantEntry
{
	/// <summary>
	/// Unsigned 64-bit, so its offset is a multiple of 8. Anything placed before it in the future
	/// would also shift the padding.
	/// </summary>
	internal ulong buzz_time;
	internal PulseConferenceCallDirection call_direction;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string call_tag;
	/// <summary>
	/// I1 marshals each flag as one signed byte, so a run of these flags packs together. Padding
	/// appears only before the next wider field.
	/// </summary>
	[MarshalAs(UnmanagedType.I1)] internal bool disconnect_supported;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string display_name;
	[MarshalAs(UnmanagedType.I1)] internal bool encryption;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string external_node_uuid;
	[MarshalAs(UnmanagedType.I1)] internal bool fecc_supported;
	[MarshalAs(UnmanagedType.I1)] internal bool has_media;
	[MarshalAs(UnmanagedType.I1)] internal bool is_audio_only_call;
	[MarshalAs(UnmanagedType.I1)] internal bool is_external;
	[MarshalAs(UnmanagedType.I1)] internal bool is_main_video_dropped_out;
	[MarshalAs(UnmanagedType.I1)] internal bool is_muted;
	[MarshalAs(UnmanagedType.I1)] internal bool is_presenting;
	[MarshalAs(UnmanagedType.I1)] internal bool is_streaming_conference;
	[MarshalAs(UnmanagedType.I1)] internal bool is_video_call;
	[MarshalAs(UnmanagedType.I1)] internal bool is_video_muted;
	[MarshalAs(UnmanagedType.I1)] internal bool is_video_silent;
	[MarshalAs(UnmanagedType.I1)] internal bool is_idp_authenticated;
	[MarshalAs(UnmanagedType.I1)] internal bool needs_presentation_in_mix;
	[MarshalAs(UnmanagedType.I1)] internal bool show_live_captions;
	[MarshalAs(UnmanagedType.I1)] internal bool is_conjoined;
	/// <summary>
	/// Signed 64-bit, unlike the unsigned timestamps. It is aligned to 8, so the bytes left after
	/// the preceding run of one-byte flags are filled with padding.
	/// </summary>
	internal long room_id;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string local_alias;
	[MarshalAs(UnmanagedType.I1)] internal bool mute_supported;

	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string overlay_text;
	[MarshalAs(UnmanagedType.I1)] internal bool presentation_supported;
	/// <summary>
	/// These enum fields take the size of each enum's underlying type, so changing that type in the
	/// NativeEnums definitions changes this layout.
	/// </summary>
	internal PulseConferenceProtocol protocol;
	internal PulseConferenceRole role;
	internal PulseConferenceRxPresentationPolicy rx_presentation_policy;
	internal PulseConferenceServiceType service_type;
	/// <summary>
	/// Unsigned 64-bit counters. Their meaning and units come from the native side.
	/// </summary>
	internal ulong spotlight;
	internal ulong start_time;
	[MarshalAs(UnmanagedType.I1)] internal bool transfer_supported;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string uuid;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string uri;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string vendor;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string api_url;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string receive_from_audio_mix;
	/// <summary>
	/// Embedded by value rather than as a pointer, so its count and pointer sit directly inside
	/// this record. Its entries must still be read through that inner pointer.
	/// </summary>
	internal PulseConferenceControlParticipantAudioMixList send_to_audio_mixes;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string layout_group;
	[MarshalAs(UnmanagedType.I1)] internal bool is_client_muted;
	[MarshalAs(UnmanagedType.I1)] internal bool is_transferring;
	[MarshalAs(UnmanagedType.I1)] internal bool is_local_participant;
	[MarshalAs(UnmanagedType.I1)] internal bool is_active_participant;
	[MarshalAs(UnmanagedType.I1)] internal bool is_breakout_manageable;
	[MarshalAs(UnmanagedType.I1)] internal bool is_pulse_client;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string active_display_name;
	[MarshalAs(UnmanagedType.I1)] internal bool is_on_stage;
	[MarshalAs(UnmanagedType.I1)] internal bool is_speaking;
	/// <summary>
	/// A 32-bit unsigned value. By contrast, the stage speaker record stores its own vad as a
	/// single byte.
	/// </summary>
	internal uint vad;
	[MarshalAs(UnmanagedType.I1)] internal bool is_in_layout;
	[MarshalAs(UnmanagedType.I1)] internal bool is_ai_enabled;
	[MarshalAs(UnmanagedType.I1)] internal bool is_on_hold;
	[MarshalAs(UnmanagedType.I1)] internal bool is_public_streaming;
	[MarshalAs(UnmanagedType.I1)] internal bool is_recording;
	[MarshalAs(UnmanagedType.I1)] internal bool is_transcribing;
	[MarshalAs(UnmanagedType.I1)] internal bool supports_direct_chat;
	[MarshalAs(UnmanagedType.I1)] internal bool studiosound_enabled;
	[MarshalAs(UnmanagedType.I1)] internal bool is_tx_muted;
	[MarshalAs(UnmanagedType.I1)] internal bool can_receive_personal_mix;
	/// <summary>
	/// A raw pointer that marshaling does not follow. Read it separately when it is non-zero.
	/// </summary>
	internal IntPtr receive_from_video_mix; // PulseConferenceControlParticipantVideoMixEntry*
}
