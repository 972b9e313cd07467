/*
 * Declares the managed signatures through which the native Pulse library's callbacks and callable
 * function pointers are marshalled, grouped by SDK area. Most take an opaque nint user_context as
 * their final parameter. The device error and audio level callbacks and the PIN and SSO setters
 * take it first, and the incoming registration callback takes it second. None has an
 * UnmanagedFunctionPointer attribute, so each uses the platform's default calling convention. A
 * bool without MarshalAs travels as a four-byte BOOL. A delegate instance handed to native code
 * must stay referenced from managed code for as long as the library may call it, or the collected
 * delegate leaves a dangling function pointer.
 */
using System.Runtime.InteropServices;
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.NativeStructs;

namespace Quabelix.PulseSharp.NativeDelegates;

internal delegate bool PulseIsAborted(nint ctx);

#region SDK

internal delegate void PulseConferenceStatusInfoCallback(
    PulseConferenceStatusInfo status_info,
    nint user_context);

/// <summary>
/// buf is raw unmanaged memory of buf_len bytes, so a handler must copy the stored value into it
/// itself, for example with Marshal.Copy, and must not write past buf_len.
/// </summary>
internal delegate int PulseStorageGetDataCallback(
    string key,
    nint buf,
    int buf_len,
    nint user_context);

internal delegate int PulseStorageSetDataCallback(
    string key,
    string value,
    nint user_context);

internal delegate bool PulseVersionCallback(
    ulong server_major_version,
    ulong server_minor_version,
    nint user_context);


internal delegate bool PulseTLSDegradeApprovalCallback(
    string host,
    string reason,
    nint user_context);
#endregion

#region Async call

internal delegate void
    PulseAsyncOperationResultCallback(
        PulseErrorType err,
        nint user_context);

#endregion

#region Call

/// <summary>
/// Guest flag is a VARIANT_BOOL (two bytes, true is -1), not the default four-byte BOOL; it is
/// taken as a short because .NET marshals VariantBool only on Windows.
/// </summary>
internal delegate
    bool PulsePinCodeRequestCallback(
        short guest_pin_required,
        PulseSetPinCode pin_set_pin_code,
        nint user_context);

/// <summary>
/// This is the shape of the setter the library supplies for the app to call with a PIN. The context
/// comes first here, the reverse of the callback convention, so the argument order must not be
/// swapped.
/// </summary>
internal delegate
    bool PulseSetPinCodeFunc(
        nint user_context,
        string pin_code);

#endregion


#region SSO

/// <summary>
/// The list is ref without [In], so any edits the handler makes to it reach the native caller.
/// </summary>
internal delegate
    int PulseSSOProviderSelectionCallback(
        ref PulseSSOProviderList list,
        nint user_context);

internal delegate
    bool PulseSSOProviderRequestCallback(
        PulseSSOProviderRequest request,
        PulseSSOProviderSetToken setToken,
        nint user_context);

internal delegate
    bool PulseSSOProviderSetTokenFunc(
        nint context,
        string sso_token);

#endregion

#region Conference

/// <summary>
/// This ref has no [In], so the status is copied back to the library after the handler returns. The
/// participant callbacks below add [In] to stop that copy.
/// </summary>
internal delegate void PulseConferenceEventConferenceUpdateCallback(
    uint room_id,
    ref PulseConferenceControlConferenceStatus @event,
    nint user_context);

// [In]: the library owns the event; copying it back would free its uuid string.
internal delegate void PulseConferenceEventParticipantCreateCallback(
    uint room_id,
    [In] ref PulseConferenceEventParticipant @event,
    nint user_context);

/// <summary>
/// [In] is needed here for the same reason as on the create callback: the library owns the event.
/// </summary>
internal delegate void PulseConferenceEventParticipantDeleteCallback(
    uint room_id,
    [In] ref PulseConferenceEventParticipant @event,
    nint user_context);

internal delegate void PulseConferenceEventParticipantListUpdatedCallback(
    uint room_id,
    ref PulseConferenceEventParticipantList list,
    nint user_context);

internal delegate void PulseConferenceEventPresentationStartCallback(
    uint room_id,
    PulseConferenceEventPresentationStart @event,
    nint user_context);

internal delegate void
    PulseConferenceEventPresentationStopCallback(
        uint room_id,
        nint user_context);

internal delegate void PulseConferenceEventStageCallback(
    uint room_id,
    PulseConferenceEventStage @event,
    nint user_context);

internal delegate void PulseConferenceEventLayoutCallback(
    uint room_id,
    PulseConferenceEventLayout @event,
    nint user_context);

internal delegate void PulseConferenceEventMessageReceivedCallback(
    uint room_id,
    PulseConferenceEventMessageReceived @event,
    nint user_context);

internal delegate void PulseConferenceEventRemoteDisconnectCallback(
    string reason,
    nint user_context);

internal delegate void PulseConferenceEventFeccCallback(
    uint room_id,
    PulseConferenceEventFecc @event,
    nint user_context);

internal delegate void PulseConferenceEventLiveCaptionsCallback(
    uint room_id,
    PulseConferenceEventLiveCaptions @event,
    nint user_context);

internal delegate void PulseConferenceAudioMixerListCallback(
    uint room_id,
    PulseConferenceAudioMixersList list,
    nint user_context);

#endregion


#region Device

internal delegate void PulseDeviceListChangeFunc(
    PulseMediaType media_type,
    nint user_context);

/// <summary>
/// user_context leads here, unlike most callbacks. Reordering the parameters would deliver
/// device_id as the context.
/// </summary>
internal delegate void PulseDeviceErrorFunc(
    nint user_context,
    uint device_id,
    PulseErrorType device_error);            // device that occurred the error

internal delegate void PulseDeviceAudioLevelFunc(
    nint user_context,
    PulseAudioLevelMetasList list);

internal delegate void
    PulseDeviceIteratorFunc(
        PulseDevice device,
        nint user_context);

#endregion

#region Registration

/// <summary>
/// Both config structs are passed by ref, so values the handler writes into them reach the native
/// caller. The bool result is marshalled as a four-byte BOOL.
/// </summary>
internal delegate bool PulseRegistrationsEventIncomingCallback
(
    PulseRegistrationsEventIncoming @event,
    nint user_context,
    ref PulseAsyncOperationResultCallbackConfig result_callback_config,
    ref PulseOperationProgressCallbackConfig progress_callback_config);

internal delegate void PulseRegistrationsEventIncomingCancelledCallback(
    PulseRegistrationsEventIncomingCancelled @event,
    nint user_context);

internal delegate void PulseRegistrationStatusInfoCallback(
    PulseRegistrationStatusInfo status_info,
    nint user_context);

#endregion

#region Operation Progress

/// <summary>
/// progress_info arrives as a raw pointer rather than a typed struct, so a handler has to read it
/// through Marshal itself.
/// </summary>
internal delegate void PulseOperationProgressCallback(
    nint progress_info,
    nint user_context);

/// <summary>
/// Both flags are forced to one-byte booleans, unlike the default four-byte BOOL used elsewhere in
/// this file. Dropping the MarshalAs would make the marshaller read the wrong width.
/// </summary>
internal delegate void PulseAudioMuteStateChangedCallback(
    [MarshalAs(UnmanagedType.I1)] bool client_mute_state,
    [MarshalAs(UnmanagedType.I1)] bool server_mute_state,
    nint user_context);

internal delegate bool PulseAudioUnmuteApprovalCallback(
    nint user_context);

#endregion

#region Breakout
internal delegate void PulseBreakoutRoomCreatedCallback(
    uint room_id,
    nint user_context);

internal delegate void PulseBreakoutRoomDestroyedCallback(
    uint room_id,
    nint user_context);

internal delegate void PulseBreakoutRoomTransferCancelledCallback(
    uint room_id,
    nint user_context);

internal delegate void PulseBreakoutRoomPostTransferCallback(
    uint room_id,
    nint user_context);

internal delegate void PulseBreakoutRoomPreTransferCallback(
    uint room_id,
    string breakout_room_name,
    nint user_context);

#endregion
