/*
 * Drives the Pulse engine for the client: it joins and leaves meetings, gets a sign-on token
 * through the browser, shares the desktop, runs host and participant actions, searches the
 * directory and manages native video surfaces. Most members push a blocking engine call onto the
 * thread pool with Task.Run and turn its ActionResult into a bool, an empty list or an exception.
 * Join and leave make the engine's connection events awaitable: they attach short-lived handlers
 * that complete a TaskCompletionSource, start the operation, await it and detach the handlers.
 * Engine storage requests go to the credential store from construction until Dispose. The four
 * video handles share one tuple field, which GetVideoHandleRef reaches by reference.
 */
using System.Diagnostics;

using AutoMapper;

using Microsoft.Extensions.DependencyInjection;

using Quabelix.Logging;
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using Quabelix.PulseSharp.Internal;
using Quabelix.PulseSharp.Internal.Exceptions;

using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Core.Exceptions;
using WinClient.Core.Extensions;
using WinClient.Core.Models;
using WinClient.Domain.Enums;

using CommunityToolkit.WinUI.Helpers;

using MediaRotation = Quabelix.PulseSharp.Api.Domain.Enums.MediaRotation;

namespace WinClient.Presentation.Orchestrators;

/// <summary>
/// Owns every engine object it is given and disposes them all in Dispose, so the engine objects
/// must not be used elsewhere once this instance is disposed.
/// </summary>
public class MeetingOrchestrator : IMeetingOrchestrator
{
    private readonly PulseConnection connection;
    private readonly PulseDeviceManager deviceManager;
    private readonly PulseEventSubscriber eventSubscriber;
    private readonly PulseConferenceController conferenceController;
    private readonly PulseDataSession dataSession;
    private readonly PulseDirectory directory;
    private readonly PulseEventInterceptor eventInterceptor;
    private readonly ICredentialStore credentialStore;
    private readonly IServiceProvider serviceProvider;
    private readonly IVersioningService versioningService;
    private readonly INetworkService networkService;
    private readonly IMapper mapper;

    /// <summary>
    /// One nullable slot per VideoType: Item1 SelfPrimary, Item2 SelfPreview, Item3 Main and Item4
    /// Preso. Null means no handle is held. The field is a mutable value tuple, so
    /// GetVideoHandleRef can hand out refs into it and writes through those refs update this field
    /// in place.
    /// </summary>
    private ValueTuple<nint?, nint?, nint?, nint?> videoHandles;

    /// <summary>
    /// Subscribes the storage handlers here, so engine reads and writes of stored values reach the
    /// credential store for the object's whole lifetime. Dispose removes them.
    /// </summary>
    public MeetingOrchestrator(PulseConnection connection,
                               PulseDeviceManager deviceManager,
                               PulseEventSubscriber eventSubscriber,
                               PulseConferenceController conferenceController,
                               PulseDataSession dataSession,
                               PulseDirectory directory,
                               PulseEventInterceptor eventInterceptor,
                               ICredentialStore credentialStore,
                               IServiceProvider serviceProvider,
                               IVersioningService versioningService,
                               INetworkService networkService,
                               IMapper mapper)
    {
        this.connection = connection;
        this.deviceManager = deviceManager;
        this.eventSubscriber = eventSubscriber;
        this.conferenceController = conferenceController;
        this.dataSession = dataSession;
        this.directory = directory;
        this.eventInterceptor = eventInterceptor;
        this.credentialStore = credentialStore;
        this.serviceProvider = serviceProvider;
        this.versioningService = versioningService;
        this.networkService = networkService;
        this.mapper = mapper;

        // subscribe to events        
        this.eventSubscriber.StorageValueGet += OnStorageValueGetAsync;
        this.eventSubscriber.StorageValueSet += OnStorageValueSetAsync;
    }

    /// <summary>
    /// Sets up the connection before reserving handles, then creates the self and main surfaces one
    /// after the other. Calling it again leaves existing handles alone, because acquisition returns
    /// false when a slot is already filled.
    /// </summary>
    public async Task InitAsync(bool infinity, bool media)
    {
        connection.Setup(infinity, media);

        await AcquireVideoHandleAsync(VideoType.SelfPrimary).ConfigureAwait(false);
        await AcquireVideoHandleAsync(VideoType.Main).ConfigureAwait(false);
    }

    /// <summary>
    /// Resolves to true only on a Connected state change. An abort, failure, unacknowledged or
    /// rejected event, or a synchronous InitOpen failure, resolves it to false. There is no
    /// timeout, so the task waits until one of these outcomes happens.
    /// </summary>
    public async Task<bool> JoinAsync(ConferenceDto conference)
    {
        SipConnection sipConnection = conference.ToSipConnection(mapper);

        // TrySetResult is used everywhere so the first outcome wins. Events that arrive after the
        // promise is settled are ignored instead of throwing.
        TaskCompletionSource<bool> promise = new ();

        #region events

        // Other states, such as intermediate ones, leave the promise pending, so joining keeps
        // waiting.
        Quabelix.PulseSharp.Internal.EventHandler<ConnectionChangedEventArgs> onConnectionChanged = (args) =>
        {
            if (args.State is ConnectionState.Connected)
                promise.TrySetResult(true);
        };

        Quabelix.PulseSharp.Internal.EventHandler<ConnectionProgressedEventArgs> onConnectionProgressed = (args) =>
        {
            // do nothing
        };

        Quabelix.PulseSharp.Internal.EventHandler<ConnectionAbortedEventArgs> onConnectionAborted = (args) =>
        {
            promise.TrySetResult(false);
        };

        Quabelix.PulseSharp.Internal.EventHandler<ConnectionFailedEventArgs> onConnectionFailed = (args) =>
        {
            promise.TrySetResult(false);
        };

        Quabelix.PulseSharp.Internal.EventHandler<ConnectionUnacknowledgedEventArgs> onConnectionUnacknowledged = (args) =>
        {
            promise.TrySetResult(false);
        };

        Quabelix.PulseSharp.Internal.EventHandler<ConnectionRejectedEventArgs> onConnectionRejected = (args) =>
        {
            promise.TrySetResult(false);
        };

        #endregion

        // Handlers are attached before InitOpen so an event raised while the open is still in
        // progress is not missed.
        eventSubscriber.ConnectionChanged += onConnectionChanged;
        eventSubscriber.ConnectionProgressed += onConnectionProgressed;
        eventSubscriber.ConnectionAborted += onConnectionAborted;
        eventSubscriber.ConnectionFailed += onConnectionFailed;
        eventSubscriber.ConnectionUnacknowledged += onConnectionUnacknowledged;
        eventSubscriber.ConnectionRejected += onConnectionRejected;

        if (connection.InitOpen(sipConnection) == false)
            promise.TrySetResult(false);

        bool result = await promise.Task.ConfigureAwait(false);

        // Detaching keeps handlers from piling up on the shared subscriber across repeated joins.
        // Without it, every earlier call's closures would keep running on each later event.
        eventSubscriber.ConnectionChanged -= onConnectionChanged;
        eventSubscriber.ConnectionProgressed -= onConnectionProgressed;
        eventSubscriber.ConnectionAborted -= onConnectionAborted;
        eventSubscriber.ConnectionFailed -= onConnectionFailed;
        eventSubscriber.ConnectionUnacknowledged -= onConnectionUnacknowledged;
        eventSubscriber.ConnectionRejected -= onConnectionRejected;

        return result;
    }

    /// <summary>
    /// With force set, the connection is aborted instead of closed. True comes only from a
    /// Disconnected state change. Unacknowledged and rejected events are not watched here, so only
    /// an abort, a failure or a synchronous start failure yields false.
    /// </summary>
    public async Task<bool> LeaveAsync(bool force = false)
    {
        TaskCompletionSource<bool> promise = new();

        #region events

        Quabelix.PulseSharp.Internal.EventHandler<ConnectionChangedEventArgs> onConnectionChanged = (args) =>
        {
            if (args.State is ConnectionState.Disconnected)
                promise.TrySetResult(true);
        };

        Quabelix.PulseSharp.Internal.EventHandler<ConnectionProgressedEventArgs> onConnectionProgressed = (args) =>
        {
            // do nothing
        };

        Quabelix.PulseSharp.Internal.EventHandler<ConnectionAbortedEventArgs> onConnectionAborted = (args) =>
        {
            promise.TrySetResult(false);
        };

        Quabelix.PulseSharp.Internal.EventHandler<ConnectionFailedEventArgs> onConnectionFailed = (args) =>
        {
            promise.TrySetResult(false);
        };

        #endregion

        eventSubscriber.ConnectionChanged += onConnectionChanged;
        eventSubscriber.ConnectionProgressed += onConnectionProgressed;
        eventSubscriber.ConnectionAborted += onConnectionAborted;
        eventSubscriber.ConnectionFailed += onConnectionFailed;

        // Both methods share one signature, so a single start-and-check path serves both modes.
        Func<ActionResult> exitMethod = force ? connection.InitAbort : connection.InitClose;

        if (exitMethod() == false)
            promise.TrySetResult(false);

        bool result = await promise.Task.ConfigureAwait(false);

        eventSubscriber.ConnectionChanged -= onConnectionChanged;
        eventSubscriber.ConnectionProgressed -= onConnectionProgressed;
        eventSubscriber.ConnectionAborted -= onConnectionAborted;
        eventSubscriber.ConnectionFailed -= onConnectionFailed;

        return result;
    }

    /// <summary>
    /// Opens the sign-on page in the browser, then waits on a native communication channel for the
    /// sign-in link and returns its token. Returns null when the URL is not https, no process was
    /// started, or the line read is no valid token link.
    /// </summary>
    public async Task<string?> RequestSSOTokenAsync(Uri url, Func<Task<bool>> showNotification, Func<Task> hideNotification)
    {
        if (url.Scheme is not "https")
            return default;

        bool result = false;

        try
        {
            // UseShellExecute makes the OS open the URL with its registered handler, usually the
            // default browser. No output is captured.
            Process process = new()
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = url.ToString(),
                    UseShellExecute = true,
                    RedirectStandardOutput = false,
                    CreateNoWindow = false,
                }
            };
            process.Start();
            result = true;
        }
        catch
        {
            throw;
        }

        if (result == false)
            return default;

        // Waits until the native channel is open without blocking the caller's thread.
        nint handle = await Task.Run(() => PulseCommunication.Open().Result).ConfigureAwait(true);

        // The notification task is not awaited, so reading starts at once. If that task ends with
        // false, the connection is aborted and the channel handle is aborted too, which releases
        // the pending ReadLine below.
        showNotification()
            .ContinueWith(t =>
            {
                if (t.Result == false)
                {
                    connection.InitAbort();
                    PulseCommunication.Abort(handle);
                }
            }, TaskScheduler.Current);

        // Waits until a line arrives or the handle is aborted by the notification callback above;
        // the link is the first line read, and an aborted read yields whatever Result the failed
        // ActionResult carries.
        ActionResult<string> readResult = await Task.Run(() => PulseCommunication.ReadLine(handle)).ConfigureAwait(true);
        // The handle is closed after every read, whether it succeeded or was aborted.
        PulseCommunication.Close(handle);

        // Hidden before the line is parsed, so the notification goes away even when no token comes
        // out.
        await hideNotification().ConfigureAwait(false);

        // The line is the quabelix-auth:// link that Bootstrapper.HandleSSORequest writes; only its
        // token goes to the engine, and a line that fails to convert or validate gives no token.
        try
        {
            // A null line gives a null DTO, and the method then returns null instead of throwing.
            SsoTokenDto? ssoToken = readResult.Result?.ToSsoTokenDto(mapper);
            return ssoToken?.Validate(out _) == true ? ssoToken.Token : default;
        }
        catch (InvalidSsoTokenLinkException)
        {
            return default;
        }
    }

    // delegated call execution

    public async Task<bool> ConnectDesktopAsync(DisplayDto display)
    {
        try
        {
            // Only a WindowDto is shared as a window. Any other DisplayDto is shared as a whole
            // display.
            PulseDesktopVideoType type = display is WindowDto ? PulseDesktopVideoType.PULSE_WINDOW : PulseDesktopVideoType.PULSE_DISPLAY;

            // The handle is cast to uint for the engine call.
            await Task.Run(() => deviceManager.ConnectDesktopVideo((uint)display.Handle, type)).ConfigureAwait(false);

            // Audio is connected only when SoundCaptured is exactly true, so null and false both
            // share video alone.
            if (display.SoundCaptured is true)
                await Task.Run(() => deviceManager.ConnectDesktopAudio(null)).ConfigureAwait(false);

            return true;
        }
        catch (PulseDesktopSessionException)
        {
            return false;
        }
    }

    public async Task<bool> DisconnectDesktopAsync()
    {
        try
        {
            // Video is torn down before audio. If the video call throws, the audio call is skipped
            // and the method returns false.
            await Task.Run(() => deviceManager.DisconnectDesktopVideo()).ConfigureAwait(false);
            await Task.Run(() => deviceManager.DisconnectDesktopAudio()).ConfigureAwait(false);

            return true;
        }
        catch (PulseDesktopSessionException)
        {
            return false;
        }
    }

    /// <summary>
    /// This and the next three members only move a synchronous engine query off the calling thread.
    /// Any engine exception surfaces through the returned task.
    /// </summary>
    public Task<ConferenceInfo> GetConferenceInfoAsync()
    {
        return Task.Run(() => connection.GetInfo());
    }

    public Task<ParticipantInfo> GetParticipantInfoAsync()
    {
        return Task.Run(() => connection.GetParticipantInfo());
    }

    public Task<ConferenceStatus> GetConferenceStatusAsync()
    {
        return Task.Run(() => connection.GetStatus());
    }

    public Task<bool> GetChatEnabledAsync()
    {
        return Task.Run(() => connection.GetChatEnabled());
    }

    /// <summary>
    /// Reads the app vendor string and hands it to the connection as its user agent. The bool
    /// result is whatever the engine reports.
    /// </summary>
    public Task<bool> SetVendorAsync()
    {
        return Task.Run<bool>(() =>
        {
            string vendor = versioningService.GetAppVendor();

            return connection.SetUserAgent(vendor);
        });
    }

    public Task SetVideoQualityAsync(uint? bandWidth = default)
    {
        return Task.Run(() =>
        {
            // An explicit bandWidth wins. Otherwise Settings is resolved fresh on each call and
            // its video quality is mapped to a maximum bit rate, so a settings change applies on
            // the next call.
            uint value = bandWidth ?? serviceProvider.GetRequiredService<Settings>().VideoQuality.ToMaxTransmissionBitRate(mapper);

            // The engine is written only when the value differs, so repeated calls with the same
            // quality do nothing.
            if (connection.GetBandWidth() != value)
                connection.SetBandWidth(value);
        });
    }

    public Task<MediaStatistics> GetMediaStatisticsAsync()
    {
        return Task.Run(() => connection.GetStatistics());
    }

    public Task<List<LayoutModel>> GetLayoutsAsync()
    {
        return Task.Run(() =>
        {
            ActionResult<List<ConferenceLayoutSvg>> result = conferenceController.GetLayoutSvgs();

            // A failed query yields an empty list instead of an exception, so callers cannot tell
            // a failure from a meeting with no layouts.
            if (result == false)
                return [];

            return result.Result.ConvertAll(l => new LayoutModel(l));
        });
    }

    public Task<bool> SetLayoutAsync(LayoutModel layout)
    {
        return Task.Run(() =>
            {
                ActionResult result = conferenceController.SetLayout(layout.Name);

                // Unlike the list queries, a refused layout change throws, so the returned true
                // only ever means success.
                if (result == false)
                    throw new ConferenceActionFailedException("Set Layout", result);

                return true;
            });
    }

    public Task<bool> SetAspectRatioAsync(double width, double height)
    {
        return Task.Run(() =>
        {
            // The doubles are truncated to whole numbers, for example 16.9 by 9.5 becomes 16 by 9.
            // The engine's result is not checked, so this always returns true.
            conferenceController.SetAspectRatio((uint)width, (uint)height);

            return true;
        });
    }

    public Task<List<ParticipantModel>> GetParticipantsAsync(bool guestsCanUnmute)
    {
        return Task.Run(() =>
        {
            ActionResult<List<ConferenceParticipant>> result = conferenceController.GetParticipants();

            // As with layouts, failure collapses to an empty list.
            if (result == false)
                return [];

            return result.Result.ConvertAll(p => ToParticipant(p, guestsCanUnmute));
        });
    }

    public Task<bool> SortParticipantsAsync()
    {
        return Task.Run<bool>(() => conferenceController.SortParticipants());
    }

    /// <summary>
    /// Maps one engine participant to the view model. IsSpeaking always starts false here. A raised
    /// hand or spotlight is inferred from whether its timestamp is present. CanUnmute is true for a
    /// host, for anyone not server-muted, or for everyone when guestsCanUnmute is set. For example,
    /// a server-muted guest with guestsCanUnmute false gets false.
    /// </summary>
    public ParticipantModel ToParticipant(ConferenceParticipant participant, bool guestsCanUnmute)
    {
        return new ParticipantModel(participant.Uid)
        {
            IsCurrent = participant.IsLocal,
            IsActive = participant.IsActive,
            Name = participant.ActiveDisplayName,
            IsHost = participant.IsHost,
            IsServerAudioMuted = participant.IsServerAudioMuted,
            IsClientAudioMuted = participant.IsClientAudioMuted,
            IsVideoMuted = participant.IsVideoMuted,
            NeedsPresentationInMix = participant.NeedsPresentationInMix,
            SupportsDirectChat = participant.SupportsDirectChat,
            IsPresenting = participant.IsPresenting,
            IsSpeaking = false,
            HandRaised = participant.BuzzTime is not null,
            Spotlighted = participant.SpotlightTime is not null,
            IsWaiting = participant.ConnectionType is ConnectionType.WaitingRoom,
            CanUnmute = participant.IsHost || !participant.IsServerAudioMuted || guestsCanUnmute,
        };
    }

    public Task<bool> ExecuteActionAsync(MeetingAction action)
    {
        // The switch runs before Task.Run, so an unsupported action throws synchronously from this
        // call instead of faulting the returned task. Bound method groups and lambdas give every
        // case the same ActionResult signature.
        Func<ActionResult> actionFunc = action switch
        {
            MeetingAction.Lock => conferenceController.LockMeeting,
            MeetingAction.Unlock => conferenceController.UnLockMeeting,
            MeetingAction.DisconnectAll => conferenceController.DisconnectParticipants,
            MeetingAction.MuteAll => () => conferenceController.MuteParticipants(true),
            MeetingAction.UnmuteAll => () => conferenceController.MuteParticipants(false),
            MeetingAction.AllowToUnmuteAll => () => conferenceController.AllowParticipantsToUnmute(true),
            MeetingAction.DisallowToUnmuteAll => () => conferenceController.AllowParticipantsToUnmute(false),
            MeetingAction.RaiseHand => conferenceController.RaiseHand,
            MeetingAction.LowerHand => conferenceController.LowerHand,
            MeetingAction.EnableMixPresentation => () => conferenceController.SetPresentationInMix(true),
            MeetingAction.DisableMixPresentation => () => conferenceController.SetPresentationInMix(false),
            MeetingAction.RotateMain0 => () => conferenceController.SetMainRotation(MediaRotation.Rotation0),
            MeetingAction.RotateMain90 => () => conferenceController.SetMainRotation(MediaRotation.Rotation90),
            MeetingAction.RotateMain180 => () => conferenceController.SetMainRotation(MediaRotation.Rotation180),
            MeetingAction.RotateMain270 => () => conferenceController.SetMainRotation(MediaRotation.Rotation270),
            MeetingAction.RotatePresentation0 => () => conferenceController.SetPresentationRotation(MediaRotation.Rotation0),
            MeetingAction.RotatePresentation90 => () => conferenceController.SetPresentationRotation(MediaRotation.Rotation90),
            MeetingAction.RotatePresentation180 => () => conferenceController.SetPresentationRotation(MediaRotation.Rotation180),
            MeetingAction.RotatePresentation270 => () => conferenceController.SetPresentationRotation(MediaRotation.Rotation270),
            _ => throw new ConferenceActionNotSupportedException(action),
        };

        return Task.Run(() =>
            {
                ActionResult result = actionFunc();

                // A refused action faults the task with the action and the engine result attached.
                // True therefore only ever means success.
                if (result == false)
                    throw new ConferenceActionFailedException(action, result);

                return true;
            });
    }

    public Task<bool> ExecuteActionAsync(ParticipantAction action, Guid uid)
    {
        // Each lambda captures uid, so the participant is fixed at the moment of this call. An
        // unknown action throws here, synchronously, as in the meeting overload.
        Func<ActionResult> actionFunc = action switch
        {
            ParticipantAction.LowerHand => () => conferenceController.LowerParticipantHand(uid),
            ParticipantAction.Admit => () => conferenceController.AdmitParticipant(uid),
            ParticipantAction.Disconnect => () => conferenceController.DisconnectParticipant(uid),
            ParticipantAction.MuteAudio => () => conferenceController.MuteParticipantAudio(uid, true),
            ParticipantAction.UnmuteAudio => () => conferenceController.MuteParticipantAudio(uid, false),
            ParticipantAction.MuteVideo => () => conferenceController.MuteParticipantVideo(uid, true),
            ParticipantAction.UnmuteVideo => () => conferenceController.MuteParticipantVideo(uid, false),
            ParticipantAction.Spotlight => () => conferenceController.SpotlightParticipant(uid, true),
            ParticipantAction.Unspotlight => () => conferenceController.SpotlightParticipant(uid, false),
            ParticipantAction.MakeHost => () => conferenceController.ChangeParticipantRole(uid, ConferenceRole.Host),
            ParticipantAction.MakeGuest => () => conferenceController.ChangeParticipantRole(uid, ConferenceRole.Guest),
            _ => throw new ConferenceActionNotSupportedException(action),
        };

        return Task.Run(() =>
            {
                ActionResult result = actionFunc();

                if (result == false)
                    throw new ConferenceActionFailedException(action, result);

                return true;
            });
    }

    public Task<bool> SendMessageAsync(string message, Guid? uid = default)
    {
        return Task.Run(() =>
            {
                // uid is passed to the engine unchanged, including when it is null.
                ActionResult result = conferenceController.SendMessage(message, uid);

                if (result == false)
                    throw new ConferenceActionFailedException("Send Message", result);

                return true;
            });
    }

    public Task<bool> SendDtmfAsync(string sequence, Guid? uid = default)
    {
        return Task.Run(() =>
            {
                // Fails the same way as messages: a refused sequence throws instead of returning
                // false.
                ActionResult result = conferenceController.SendParticipantDtmf(sequence, uid);

                if (result == false)
                    throw new ConferenceActionFailedException("Send Dtmf", result);

                return true;
            });
    }

    public async Task<IList<ConferenceAlias>> SearchAsync(string text)
    {
        ActionResult<IList<ConferenceAlias>> result = await Task.Run(() => directory.SearchByAlias(text)).ConfigureAwait(false);

        // A failure is raised only while the network is reported available. When it is not, the
        // failed result's Result is returned as is.
        if (result == false && networkService.IsNetworkAvailable())
        {
            // A disabled feature and a JSON decode failure both surface as
            // FeatureDisabledException. The first carries the error name and the second the
            // engine's message. Every other error becomes a search failure that carries the query
            // text.
            throw result.Error switch
            {
                PulseErrorType.PULSE_ERROR_FEATURE_DISABLED => new FeatureDisabledException(nameof(PulseErrorType.PULSE_ERROR_FEATURE_DISABLED)),
                PulseErrorType.PULSE_ERROR_FAILED_TO_DECODE_JSON => new FeatureDisabledException(result.ErrorMessage),
                _ => new ConferenceSearchFailedException(text, result),
            };
        }

        return result.Result;
    }

    public Task<bool> SendVideoFrameAsync(VideoFrame videoFrame)
    {
        // This and the two session members pass the engine's bool straight through, with no
        // exception mapping.
        return Task.Run<bool>(() => dataSession.SendVideoFrame(videoFrame));
    }

    public Task<bool> OpenSessionAsync(DataSessionType sessionType)
    {
        return Task.Run<bool>(() => dataSession.ConnectTo(sessionType));
    }

    public Task<bool> CloseSessionAsync(DataSessionType sessionType)
    {
        return Task.Run<bool>(() => dataSession.DisconnectFrom(sessionType));
    }

    /// <summary>
    /// Fills the slot only when it is empty and reports whether it did, so repeated calls never
    /// create a second handle for the same type.
    /// </summary>
    public Task<bool> AcquireVideoHandleAsync(VideoType videoType)
    {
        return Task.Run(() =>
        {
            ref nint? handle = ref GetVideoHandleRef(videoType);

            if (handle.HasValue) return false;

            // The surface is created for the matching data-session type with a background colour
            // taken from the hex string, converted to an int and passed as a ulong.
            handle = dataSession.CreateVideoHandle(videoType.ToDataSessionType(), -1, -1, (ulong)ColorHelper.ToColor("#FF212121").ToInt()).Result;

            return true;
        });
    }

    /// <summary>
    /// Gives nint.Zero when no handle is held, so callers must test for zero instead of null.
    /// </summary>
    public nint GetVideoHandle(VideoType videoType)
    {
        return GetVideoHandleRef(videoType) ?? nint.Zero;
    }

    /// <summary>
    /// Runs synchronously, unlike acquire and release. It returns false without calling the engine
    /// when the slot is empty.
    /// </summary>
    public bool ResizeVideoHandle(VideoType videoType, int width, int height)
    {
        ref nint? handle = ref GetVideoHandleRef(videoType);

        if (handle.HasValue == false) return false;

        return dataSession.ResizeVideoHandle(handle.Value, width, height);
    }

    public Task<bool> ReleaseVideoHandleAsync(VideoType videoType)
    {
        return Task.Run(() =>
        {
            ref nint? handle = ref GetVideoHandleRef(videoType);

            // The slot is cleared only when the engine confirms the release. A failed release
            // keeps the handle, so it can be retried later.
            if (handle.HasValue && dataSession.ReleaseVideoHandle(videoType.ToDataSessionType(), handle.Value))
            {
                handle = default;
                return true;
            }

            return false;
        });
    }

    // automatic disposable

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposes every engine object given to the constructor, then detaches the storage handlers.
    /// Nothing runs when disposing is false, because this class holds no unmanaged state of its
    /// own.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing == true)
        {
            conferenceController.Dispose();
            connection.Dispose();
            dataSession.Dispose();
            deviceManager.Dispose();
            directory.Dispose();
            eventInterceptor.Dispose();
            eventSubscriber.Dispose();
            eventSubscriber.StorageValueGet -= OnStorageValueGetAsync;
            eventSubscriber.StorageValueSet -= OnStorageValueSetAsync;
        }
    }

    // events

    private Task<System.Security.SecureString?> OnStorageValueGetAsync(StorageValueGetEventArgs args)
    {
        // Looks up the engine's key in the credential store and returns its secret, possibly null,
        // as a SecureString.
        return credentialStore.RetrieveAsync(args.Key);
    }

    private Task<bool> OnStorageValueSetAsync(StorageValueSetEventArgs args)
    {
        // A null value is treated as a request to delete the key, not to store an empty secret.
        if (args.Value is null)
            return credentialStore.RemoveAsync(args.Key);

        // A null task from SaveAsync is turned into NoDataPersistedException instead of a null
        // task reaching the engine.
        return credentialStore.SaveAsync(args.Key, args.Value) ?? throw new NoDataPersistedException();
    }

    // utilities

    private ref nint? GetVideoHandleRef(VideoType videoType)
    {
        // Returns a ref to the slot itself, not a copy, so callers that assign through it update
        // videoHandles. A VideoType without a slot throws.
        switch (videoType)
        {
            case VideoType.SelfPrimary: return ref videoHandles.Item1;
            case VideoType.SelfPreview: return ref videoHandles.Item2;
            case VideoType.Main: return ref videoHandles.Item3;
            case VideoType.Preso: return ref videoHandles.Item4;
            default: throw new VideoTypeNotSupportedException(videoType);
        }
    }
}
