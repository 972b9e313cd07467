/*
 * Bridges incoming-call events from the event subscriber to the user. Each call is shown as a
 * system notification when the main window is not in the foreground and notification access is
 * granted. Otherwise it is shown as an in-app confirm dialog with a ring sound. The incoming-call
 * handler then waits on a shared CallSignal, which is completed by whichever path answers first:
 * the dialog's continuation, ProcessAsync, or a missed-call event that aborts the call. The
 * signalled CallEventDto becomes true or false for accept or reject, or null when aborted.
 */
using System.Runtime.InteropServices;

using Quabelix.Logging;
using WinUIEx;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Internal;

using WinClient.Core.Contracts;
using WinClient.Core.Contracts.Orchestrators;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Helpers;
using WinClient.Domain.Enums;
using WinClient.Presentation.Notifications;
using WinClient.Presentation.Utilities.Extensions;

namespace WinClient.Presentation.Orchestrators;

public class CallOrchestrator : ICallOrchestrator, IDisposable
{
    private readonly PulseEventSubscriber eventSubscriber;
    private readonly IAudioService audioService;
    private readonly INotificationService notificationService;
    private readonly IPrivacyService privacyService;
    private readonly IMainInteractionService interactionService;
    private readonly IAppResolver appResolver;
    private readonly ILogger logger;
    private readonly INotification incomingCallNotification;
    private readonly INotification missedCallNotification;

    private CallSignal callSignal = new();

    public CallOrchestrator(PulseEventSubscriber eventSubscriber,
                            IAudioService audioService,
                            INotificationService notificationService,
                            IPrivacyService privacyService,
                            IMainInteractionService interactionService,
                            IAppResolver appResolver,
                            IEnumerable<INotification> notifications,
                            ILoggerFactory loggerFactory)
    {
        this.eventSubscriber = eventSubscriber;
        this.audioService = audioService;
        this.notificationService = notificationService;
        this.privacyService = privacyService;
        this.interactionService = interactionService;
        this.appResolver = appResolver;
        logger = loggerFactory.Create(nameof(CallOrchestrator));
        // Single throws unless exactly one notification of each type is supplied, so registration
        // must provide one IncomingCallNotification and one MissedCallNotification.
        incomingCallNotification = notifications.Single(n => n is IncomingCallNotification);
        missedCallNotification = notifications.Single(n => n is MissedCallNotification);

        // These handlers are removed only by Dispose(true); the finalizer path leaves them
        // subscribed.
        this.eventSubscriber.CallIncoming += OnCallIncomingAsync;
        this.eventSubscriber.CallMissed += OnCallMissedAsync;
    }

    /// <summary>
    ///     Finalizes an instance of the <see cref="CallOrchestrator"/> class.
    /// </summary>
    ~CallOrchestrator() => Dispose(false);

    public async Task ProcessAsync(string caller, bool accepted, bool pending)
    {
        // When the answer is still pending, any open dialog is closed and the user is asked again,
        // so the accepted argument is replaced by the dialog result.
        if (pending)
        {
            await interactionService.CloseDialogAsync().ConfigureAwait(false);

            accepted = await interactionService.DisplayConfirmDialogAsync(caller, "IncomingCall_CallModalDescription".GetLocalized(), DialogButton.YesNo).ConfigureAwait(false);
        }

        // Completes the wait in OnCallIncomingAsync. It is ignored if the signal was already
        // completed, for example by a missed-call abort.
        callSignal.Emit(new CallEventDto(caller, accepted));
    }

    public void Dispose()
    {
        Dispose(true);

        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            eventSubscriber.CallIncoming -= OnCallIncomingAsync;
            eventSubscriber.CallMissed -= OnCallMissedAsync;
        }
    }

    private async Task<bool?> OnCallIncomingAsync(CallIncomingEventArgs args)
    {
        // A true result means the notification was shown, so the answer is expected through
        // ProcessAsync or a missed-call abort rather than from a dialog.
        if (await LaunchNotificationAsync(args.IncomingCall).ConfigureAwait(false))
        {
            // WaitAsync creates a new completion source for this call, so an emit made before this
            // point is not seen here.
            var callEvent = await callSignal.WaitAsync().ConfigureAwait(false);

            // Abort marks a missed call and maps to null; otherwise Accept is the answer.
            return !callEvent.Abort
                ? callEvent.Accept
                : null;
        }

        // Else it is the responsibility of the dialog to cancel the popup.
        await LaunchDialogAsync(args.IncomingCall).ConfigureAwait(false);

        var callEventFromDialog = await callSignal.WaitAsync().ConfigureAwait(false);

        return !callEventFromDialog.Abort
            ? callEventFromDialog.Accept
            : null;
    }

    private async Task OnCallMissedAsync(CallMissedEventArgs args)
    {
        // A call that was already answered needs no cleanup. IsEmitted is also false when no wait
        // has started.
        if (!callSignal.IsEmitted())
        {
            // A closed dialog means the dialog path was in use. Otherwise the call was shown as a
            // notification, which is dismissed through a payload that the missed-call notification
            // builds from the same caller fields.
            var isDialogClosed = await interactionService.CloseDialogAsync().ConfigureAwait(false);

            if (!isDialogClosed)
            {
                var callNotification = new CallNotificationDto(args.IncomingCall.RemoteDisplayName, args.IncomingCall.RemoteAlias, args.IncomingCall.Timestamp);
                var notificationPayload = missedCallNotification.BuildPayload(callNotification);

                var result = await notificationService.DismissAsync(notificationPayload).ConfigureAwait(false);

                if (!result)
                {
                    logger.Warn($"Unable to dismiss the notification with payload {notificationPayload} as it was not found.");
                }
            }

            // With abort set, the waiting handler returns null. A later emit from the dialog
            // continuation is then ignored, because the signal is already completed.
            callSignal.Emit(new CallEventDto(args.IncomingCall.RemoteDisplayName, false, true));
        }
    }

    private async Task<bool> LaunchNotificationAsync(IncomingCall incomingCall)
    {
        if (ShouldSendNotification())
        {
            var callNotification = new CallNotificationDto(incomingCall.RemoteDisplayName, incomingCall.RemoteAlias, incomingCall.Timestamp);
            var notificationPayload = incomingCallNotification.BuildPayload(callNotification);

            // The service's result decides whether OnCallIncomingAsync falls back to the dialog.
            return await notificationService.LaunchAsync(notificationPayload).ConfigureAwait(false);
        }

        return false;
    }

    private async Task LaunchDialogAsync(IncomingCall incomingCall)
    {
        // The dialog title shows the display name and the alias on two lines.
        var callerAndConfAlias = incomingCall.RemoteDisplayName + Environment.NewLine + incomingCall.RemoteAlias;

        // Any dialog already open is closed first, so the incoming-call dialog replaces it before
        // the ring starts.
        await interactionService.CloseDialogAsync().ConfigureAwait(false);

        // The ring sound stops on dispose, which happens when the dialog is answered or closed.
        var callSound = audioService.RingCall();

        // The dialog is not awaited, so the handler can move on to wait on the signal. Once the
        // dialog finishes, the continuation stops the ring and emits the user's choice.
        _ = interactionService.DisplayConfirmDialogAsync(callerAndConfAlias, "IncomingCall_CallModalDescription".GetLocalized(), DialogButton.YesNo).ContinueWith(async task =>
        {
            callSound.Dispose();

            var accepted = await task.ConfigureAwait(false);

            callSignal.Emit(new CallEventDto(incomingCall.RemoteDisplayName, accepted));
        }, TaskScheduler.Current);
    }

    private bool ShouldSendNotification() => !IsWindowFocused() && privacyService.IsNotificationAccessGranted();

    /// <summary>
    /// The main window counts as focused only when its handle equals the foreground window handle.
    /// The null-forgiving operator relies on MainWindow being set by the time a call arrives.
    /// </summary>
    private bool IsWindowFocused() => appResolver.MainWindow!.GetWindowHandle() == NativeHelper.Execute(NativeMethods.GetForegroundWindow);

    /// <summary>
    /// One-shot completion source shared by the handlers: WaitAsync arms it, Emit completes it at
    /// most once, and IsEmitted reports whether it has completed.
    /// </summary>
    private class CallSignal
    {
        private TaskCompletionSource<CallEventDto>? signal;

        internal Task<CallEventDto> WaitAsync()
        {
            signal = new TaskCompletionSource<CallEventDto>();

            return signal.Task;
        }

        internal void Emit(CallEventDto callEvent)
        {
            if (!IsEmitted())
            {
                // The source is null before the first WaitAsync, and in that case the event is
                // dropped.
                signal?.TrySetResult(callEvent);
            }
        }

        internal bool IsEmitted() => signal?.Task.IsCompleted ?? false;
    }

    private static class NativeMethods
    {
        // To find out the foreground window information.
        // In particular, in our case, we need to find out if the main window is focused.
        [DefaultDllImportSearchPaths(DllImportSearchPath.SafeDirectories)]
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern nint GetForegroundWindow();
    }
}
