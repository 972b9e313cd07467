/*
 * Shows transient or persistent toast messages over a frame. Init replaces the frame's content
 * with a grid holding one success, one info and one error ToastBar. Each Display method marshals
 * onto the dispatcher queue to fill the matching bar and open it. Non-persistent messages close
 * themselves after a fixed delay.
 */
using CommunityToolkit.WinUI;

using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;

using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Exceptions;
using WinClient.Presentation.Views.Widgets;

namespace WinClient.Presentation.Services;

public class ToastService : IMainToastService, IToastService, ISettingsToastService
{
    /// <summary>
    /// Captured on the constructing thread, so the service must be created on the UI thread whose
    /// dispatcher should show the toasts.
    /// </summary>
    private readonly DispatcherQueue dispatcherQueue = DispatcherQueue.GetForCurrentThread();

    private TimeSpan duration = TimeSpan.FromSeconds(3);

    private Frame? frame;
    private ToastBar? successToast;
    private ToastBar? infoToast;
    private ToastBar? errorToast;

    /// <summary>
    /// The counter only grows, so each message shown gets a higher z-index than all earlier ones;
    /// for example, the third message gets 3.
    /// </summary>
    private int toastCounter;

    /// <summary>
    /// Init must run before any Display call, because those dereference the bars with the
    /// null-forgiving operator. A non-Frame argument throws.
    /// </summary>
    public void Init(object frame)
    {
        this.frame = frame as Frame ?? throw new InvalidFrameException(frame?.GetType());

        RegisterFrameToasts();
    }

    public Task DisplaySuccessMessageAsync(string message, bool persist = false) =>
        dispatcherQueue.EnqueueAsync(() => DisplayMessage(successToast!, null, message, persist));

    public Task DisplayInfoMessageAsync(string message, bool persist = false) =>
        dispatcherQueue.EnqueueAsync(() => DisplayMessage(infoToast!, null, message, persist));

    public Task DisplayErrorMessageAsync(string message, bool persist = false) =>
        dispatcherQueue.EnqueueAsync(() => DisplayMessage(errorToast!, null, message, persist));

    private void RegisterFrameToasts()
    {
        // All three bars sit in the same grid cell, so z-order decides which one is on top.
        var toastsRegion = new Grid();

        successToast = new() { RequestedTheme = frame!.ActualTheme, Severity = InfoBarSeverity.Success, IsClosable = false };
        toastsRegion.Children.Add(successToast);

        infoToast = new() { RequestedTheme = frame!.ActualTheme, Severity = InfoBarSeverity.Informational, IsClosable = false };
        toastsRegion.Children.Add(infoToast);

        errorToast = new() { RequestedTheme = frame!.ActualTheme, Severity = InfoBarSeverity.Error, IsClosable = false };
        toastsRegion.Children.Add(errorToast);

        frame.Content = toastsRegion;
    }

    private void DisplayMessage(ToastBar toastBar, string? title, string message, bool persist)
    {
        toastBar.Title = title;
        toastBar.Message = message;
        toastBar.IsOpen = true;
        // Persistent messages get a close button, because no timer closes them.
        toastBar.IsClosable = persist;

        // Always be on top when displaying.
        Canvas.SetZIndex(toastBar, ++toastCounter);

        if (!persist)
        {
            // The continuation runs on the current synchronization context, which is the
            // dispatcher thread here, so the bar is closed on the UI thread.
            Task.Delay(duration).ContinueWith(_ => CloseMessage(toastBar), TaskScheduler.FromCurrentSynchronizationContext());
        }
    }

    private void CloseMessage(ToastBar toastBar) => toastBar.IsOpen = false;
}
