/*
 * Describes a layout change. Three UTF-8 layout names are followed by optional settings, each
 * passed as a pointer to a value rather than as the value itself, and then pointers to streaming
 * and overlay sub-sections.
 */
using System;
using System.Runtime.InteropServices;

using Quabelix.PulseSharp.NativeEnums;

namespace Quabelix.PulseSharp.NativeStructs;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal struct PulseConferenceControlTransformLayoutRequest
{
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string layout;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string host_layout;
	[MarshalAs(UnmanagedType.LPUTF8Str)] internal string guest_layout;
	/// <summary>
	/// Each bool* field points to caller-allocated native memory holding the flag. That memory must
	/// stay valid until the native call returns.
	/// </summary>
	internal IntPtr enable_extended_ac; // bool*
	internal IntPtr streaming_indicator; // bool*
	internal IntPtr recording_indicator; // bool*
	internal IntPtr transcribing_indicator; // bool*
	internal IntPtr enable_active_speaker_indication; // bool*
	internal IntPtr enable_overlay_text; // bool*
	internal IntPtr plus_n_pip_enabled; // bool*
	/// <summary>
	/// These sub-section pointers also refer to caller-built native structs, which have to be laid
	/// out with Marshal.StructureToPtr or a similar call before the request is sent.
	/// </summary>
	internal IntPtr streaming; // PulseConferenceControlTransformLayoutRequestSectionStreaming*
	internal IntPtr free_form_overlay_text; // PulseConferenceControlTransformLayoutRequestSectionFreeFormOverlayText*
}
