/*
 * Holds the conference page's observable state: camera and microphone mute flags, native video
 * handles, flags for sending and receiving a presentation, and flags for open panels. It also
 * holds the relay commands that the page binds to. Changing a flag raises change notifications for
 * the computed properties listed on it, and its partial On…Changed hook runs the side effects.
 * Those side effects include minimizing the presentation window and reactivating the main window,
 * stopping media presentation, switching the overlay preview and updating device state. Most
 * window and overlay work is queued on dispatcherService, so a setter returns before that work
 * runs.
 */
using System.Diagnostics;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Input;
using Quabelix.Logging;
using Windows.Graphics;
using Microsoft.UI.Xaml.Controls;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Messages;
using WinClient.Domain.Enums;
using System.Runtime.InteropServices;
using WinClient.Core.Contracts.Services;
using WinClient.Domain.Events;
using Microsoft.Graphics.Canvas;
using Microsoft.Graphics.Canvas.Effects;
using System;
using WinClient.Domain.Entities;
using Quabelix;
using Quabelix.PulseSharp;
using WinClient.Core.Extensions;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Core.DTOs;
using WinClient.Domain;
using WinClient.Domain.Models;
using WinClient.Domain.ValueObjects;
using WinClient.Infrastructure.Data;
using WinClient.Presentation.Utilities.Converters;
using WinClient.Presentation.Utilities.Enums;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.ConferenceSettings;
using WinClient.Presentation.ViewModels.Pages.ConferenceSettings.Customization;
using System.Linq;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Collections;
using Destructurama.Attributed;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Quabelix.Media;
using Quabelix.PulseSharp;
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Core.Enums;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Domain;
using WinClient.Domain.Entities;
using WinClient.Domain.Enums;
using WinClient.Domain.Events;
using WinClient.Domain.Events.Bases;
using WinClient.Domain.Models;
using WinClient.Domain.ValueObjects;
using WinClient.Presentation.Utilities.Converters;
using WinClient.Presentation.Utilities.Enums;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.ConferenceSettings;
using WinClient.Presentation.ViewModels.Pages.ConferenceSettings.Customization;
using QuabelixException = Quabelix.Exception;
using QuabelixLayout = Quabelix.Layout;
using ApplicationLayout = WinClient.Domain.Enums.Layout;
using System.Threading.Tasks;
using ILoggingService = WinClient.Core.Contracts.Services.ILoggingService;
using Microsoft.UI.Xaml.Shapes;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media.Animation;
using WinClient.Presentation.ViewModels.Pages.ConferenceSettings.HostControls;
using WinClient.Presentation.ViewModels.Pages.ConferenceSettings.Breakouts;
using AutoMapper;
using WinClient.Infrastructure.Breakout;
using WinClient.Domain.Enums.Breakout;
using WinClient.Presentation.Utilities.Enums;
using Quabelix.Media;
using WinClient.Core.Extensions;
using WinClient.Domain.Events.Breakout;
using WinClient.Core.Contracts.Services.Breakout;
using WinClient.Presentation.ViewModels.Pages.Main.Breakout;
using WinClient.Presentation.ViewModels.Pages.ConferenceSettings.Q_A;
using Microsoft.UI.Input;
using Windows.Graphics;
using Microsoft.UI.Xaml.Shapes;
using Quabelix.Common.Utils;
using Ellipse = Microsoft.UI.Xaml.Shapes.Ellipse;
using static WinClient.Presentation.Events.Notification.WebAppCommand;
using Windows.Globalization.Fonts;
using Color = Windows.UI.Color;
using WinClient.Presentation.Utilities.Middleware;
using Quabelix.Common.Streams;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Core.DTOs;
using WinClient.Core.Events.Notification;
using WinClient.Core.Messages;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Pages.Main;

public partial class ConferenceViewModel : PulseBasePageViewModel,
        IRecipient<ReceivePresentationClosedMessage>,
        IRecipient<SendPresentationStoppedMessage>,
        IRecipient<ConferenceLeavedMessage>,
        IRecipient<ConferencePreviewSwappedMessage>,
        IRecipient<ReloadDevicesMessage>,
        IRecipient<ConferenceSettingsClosedMessage>,
        IRecipient<ConferenceStatisticsOpenedMessage>,
        IRecipient<OrientationChangedMessage>,
        IDisposable
{
    /// <summary>
    /// Each change raises notifications for CameraDeviceState and the two self-primary activity
    /// properties, then runs OnCameraMutedChanged, which updates the selected camera device.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CameraDeviceState))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryActive))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryMinimizedActive))]
    private bool cameraMuted;

    /// <summary>
    /// Each change raises a notification for MicrophoneDeviceState and runs
    /// OnMicrophoneMutedChanged, which updates the selected microphone device.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))]
    private bool microphoneMuted;

    /// <summary>
    /// Native-sized handle values; the generated properties only raise change notifications and
    /// have no hook in this part.
    /// </summary>
    [ObservableProperty]
    private nint selfPrimaryHandle;

    [ObservableProperty]
    private nint mainVideoHandle;

    [ObservableProperty]
    private nint presoVideoHandle;

    /// <summary>
    /// One flag feeds eight computed layout properties. Its hook also decides whether the incoming
    /// presentation starts detached.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ParticipantExpanded))]
    [NotifyPropertyChangedFor(nameof(PresentationExpanded))]
    [NotifyPropertyChangedFor(nameof(ReceivePresentationImageStatus))]
    [NotifyPropertyChangedFor(nameof(SelfParticipantExpanded))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryExpanded))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryMinimizedExpanded))]
    [NotifyPropertyChangedFor(nameof(SelfPictureInPictureExpanded))]
    [NotifyPropertyChangedFor(nameof(SelfPictureInPictureDetailsExpanded))]
    private bool receivePresentationStarted;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ReceivePresentationDetachedExpanded))]
    private bool receivePresentationDetached;

    /// <summary>
    /// Both this flag and sendPresentationStarted feed the send-presentation and self-view
    /// properties. The started flag also refreshes both video image status properties.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SendPresentationExpanded))]
    [NotifyPropertyChangedFor(nameof(SendPresentationResizable))]
    [NotifyPropertyChangedFor(nameof(SendPresentationMediaAccessHyperlinkVisible))]
    [NotifyPropertyChangedFor(nameof(MediaIsPresentation))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryExpanded))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryMinimizedExpanded))]
    [NotifyPropertyChangedFor(nameof(SelfPictureInPictureExpanded))]
    private bool sendPresentationInitiated;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SendPresentationExpanded))]
    [NotifyPropertyChangedFor(nameof(SendPresentationResizable))]
    [NotifyPropertyChangedFor(nameof(SendPresentationMediaAccessHyperlinkVisible))]
    [NotifyPropertyChangedFor(nameof(MediaIsPresentation))]
    [NotifyPropertyChangedFor(nameof(MainVideoImageStatus))]
    [NotifyPropertyChangedFor(nameof(PresoVideoImageStatus))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryExpanded))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryMinimizedExpanded))]
    [NotifyPropertyChangedFor(nameof(SelfPictureInPictureExpanded))]
    private bool sendPresentationStarted;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(DialPadExpanded))]
    private bool dialPadOpened;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ParticipantExpanded))]
    private bool previewSwapped;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SettingsExpanded))]
    [NotifyPropertyChangedFor(nameof(ParticipantExpanded))]
    private bool settingsOpened;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(StatisticsExpanded))]
    private bool statisticsOpened;

    /// <summary>
    /// Acts only when the flag turns true, and reads the property rather than value. Detached
    /// becomes true only when the media option is AllParticipants and dual screen is enabled. For
    /// example, with dual screen off, Detached is set to false. When the flag turns false, Detached
    /// is left as it was.
    /// </summary>
    [InterceptProperty]
    partial void OnReceivePresentationStartedChanged(bool value)
    {
        if (ReceivePresentationStarted)
        {
            ReceivePresentationDetached = SelectedMediaOption.Is(MediaOption.AllParticipants) && settings.EnableDualScreen;
        }
    }

    /// <summary>
    /// The work runs only when detaching ends and dual screen is on. The returned task is
    /// discarded, so the setter does not wait for the window work.
    /// </summary>
    [InterceptProperty]
    partial void OnReceivePresentationDetachedChanged(bool value)
    {
        if (value is false)
        {
            if (settings.EnableDualScreen)
            {
                _ = dispatcherService.EnqueueAsync(async () =>
                {
                    if (false == appWindowPresentationAdapter.IsMinimized())
                    {
                        // Minimize detachable show
                        // Activate main window to keep it in the foreground
                        await appWindowPresentationAdapter.MinimizeWindowAsync().ConfigureAwait(true);
                        // ConfigureAwait(true) resumes on the captured context, so activation
                        // follows the completed minimize on the same dispatcher. The main window
                        // is brought forward after the presentation window is minimized.
                        activationService.ActivateWindow(app.GetService<MainWindow, IMainWindow>());
                    }
                });
            }
        }
    }

    /// <summary>
    /// The cancellation toast appears only when both send flags are false. For example, Initiated
    /// going from true to false while Started is still false shows "Presentation_Cancelled". If
    /// Started is already true, no toast appears. The toast task is not awaited.
    /// </summary>
    [InterceptProperty]
    partial void OnSendPresentationInitiatedChanged(bool value)
    {
        if (SendPresentationInitiated is false && SendPresentationStarted is false)
        {
            toastService.DisplayInfoMessageAsync(ResourceExtensions.GetLocalized("Presentation_Cancelled"), false);
        }
    }

    /// <summary>
    /// Runs the stop path only when sending ends. The window media application option needs only
    /// its URL passed to StopPresenting. Every other option also minimizes the presentation window,
    /// reactivates the main window and hides the writer/viewer overlay.
    /// </summary>
    [InterceptProperty]
    partial void OnSendPresentationStartedChanged(bool value)
    {
        if (SendPresentationStarted is false)
        {
            if (SelectedMediaOption.Is(MediaOption.WindowMediaApplication) is false)
            {
                _ = dispatcherService.EnqueueAsync(async () =>
                {
                    if (false == appWindowPresentationAdapter.IsMinimized())
                    {
                        // Minimize XAML show
                        // Activate main window to keep it in the foreground
                        await appWindowPresentationAdapter.MinimizeWindowAsync().ConfigureAwait(true);
                        activationService.ActivateWindow(app.GetService<MainWindow, IMainWindow>());
                    }

                    // StopPresenting is skipped when media is null. It runs after the window
                    // handling, and an empty string is passed in place of a URL.
                    media?.StopPresenting(SelectedMediaOption.ToConference(), string.Empty);

                    await HidePresentationWriterViewerOverlayAsync();
                });
            }
            else
            {
                // The callback has no awaits, so it returns Task.CompletedTask to match the
                // asynchronous delegate.
                _ = dispatcherService.EnqueueAsync(() =>
                {
                    media?.StopPresenting(MediaOption.WindowMediaApplication.ToConference(), WindowMediaUrl.Url);

                    return Task.CompletedTask;
                });
            }
        }
    }

    /// <summary>
    /// PreviewSwapped is read when the queued callback runs, not when it is queued. Each callback
    /// therefore applies the latest value, even after quick toggles.
    /// </summary>
    [InterceptProperty]
    partial void OnPreviewSwappedChanged(bool value)
    {
        _ = dispatcherService.EnqueueAsync(async () =>
        {
            if (PreviewSwapped)
            {
                await presentationWriterViewerOverlayService.SetActivePreviewAsync(PresentationWriterViewerOverlayPreview.PresoAttachment);
            }
            else
            {
                await presentationWriterViewerOverlayService.SetActivePreviewAsync(PresentationWriterViewerOverlayPreview.VideoAttachment);
            }

            // The options flag is written only after the overlay preview has switched, and it
            // mirrors the swap, so true means the medium stream is in the primary view.
            options.Preview.IsMediumStreamInPrimary = PreviewSwapped;
        });
    }

    [InterceptProperty]
    partial void OnCameraMutedChanged(bool value)
    {
        // State is reassigned from GetToggledState on each change of the flag. The new bool value
        // is not consulted, so device state relies on one hook call per real change. The hook does
        // nothing when no camera is selected.
        if (SelectedCameraDevice is not null)
        {
            SelectedCameraDevice.State = SelectedCameraDevice.GetToggledState();
        }
    }

    [InterceptProperty]
    partial void OnMicrophoneMutedChanged(bool value)
    {
        if (SelectedMicrophoneDevice is not null)
        {
            SelectedMicrophoneDevice.State = SelectedMicrophoneDevice.GetToggledState();
        }
    }

    /// <summary>
    /// The self-primary and main-video commands share VideoAttachment as the preview index and
    /// differ only in the last argument, which is 1 here and 0 for the other two.
    /// </summary>
    [RelayCommand]
    private void ResizeSelfPrimary(SizeInt32 size) => ResizeAndArrange((int)PresentationWriterViewerOverlayPreview.VideoAttachment, size, 1);

    [RelayCommand]
    private void ResizeMainVideo(SizeInt32 size) => ResizeAndArrange((int)PresentationWriterViewerOverlayPreview.VideoAttachment, size, 0);

    [RelayCommand]
    private void ResizePreso(SizeInt32 size) => ResizeAndArrange((int)PresentationWriterViewerOverlayPreview.PresoAttachment, size, 0);

    /// <summary>
    /// Guarded by CanResize. Width and height are cast from double to int, which truncates, so
    /// 1280.7 becomes 1280 before the overlay resizes.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanResize))]
    private async Task ResizeAsync(SizeChangedEventArgs args)
    {
        await dispatcherService.EnqueueAsync(() =>
        {
            presentationWriterViewerOverlayService.Resize((int)args.NewSize.Width, (int)args.NewSize.Height);
        });
    }

    [RelayCommand]
    private void ToggleFullScreen()
    {
        // The full-screen state is checked synchronously, but the switch itself runs later on the
        // dispatcher.
        if (appWindowPresentationAdapter.IsFullScreen())
        {
            _ = dispatcherService.EnqueueAsync(() =>
            {
                appWindowPresentationAdapter.ExitFullScreen();

                var presentationWindow = appWindowPresentationAdapter.GetPresentationWindow();
                if (presentationWindow is not null)
                {
                    // Leaving full screen always clears always-on-top on the presentation window.
                    // Entering full screen applies settings.AlwaysOnTop only after
                    // MakeFullScreenAsync completes. Both branches skip the call when no
                    // presentation window exists.
                    presentationWindow.SetIsAlwaysOnTop(false);
                }
            });
        }
        else
        {
            _ = dispatcherService.EnqueueAsync(async () =>
            {
                await appWindowPresentationAdapter.MakeFullScreenAsync();

                var presentationWindow = appWindowPresentationAdapter.GetPresentationWindow();
                if (presentationWindow is not null)
                {
                    presentationWindow.SetIsAlwaysOnTop(this.settings.AlwaysOnTop);
                }
            });
        }
    }

    [RelayCommand(CanExecute = nameof(CanLeave))]
    private async Task LeaveAsync(bool redial)
    {
        // Because the enqueued leave is awaited, the command stays executing until
        // LeaveConferenceAsync finishes. The redial flag is passed through unchanged.
        await dispatcherService.EnqueueAsync(async () =>
        {
            await LeaveConferenceAsync(redial);
        });
    }

    [RelayCommand]
    private void MuteUnmuteAudio()
    {
        // Flipping the property runs OnMicrophoneMutedChanged, which updates the selected
        // microphone device.
        MicrophoneMuted = !MicrophoneMuted;
    }

    [RelayCommand]
    private async Task TemporarilyMuteAudioAsync()
    {
        await TemporarilyMuteCameraAsync();
    }

    [RelayCommand]
    private async Task TemporarilyUnmuteAudioAsync()
    {
        await TemporarilyUnmuteCameraAsync();
    }

    [RelayCommand]
    private void MuteUnmuteVideo()
    {
        // Flipping the property runs OnCameraMutedChanged, which updates the selected camera
        // device and refreshes the camera-dependent properties.
        CameraMuted = !CameraMuted;
    }

    [RelayCommand]
    private void ToggleReceivePresentationExpanded()
    {
        ReceivePresentationExpanded = !ReceivePresentationExpanded;
    }

    /// <summary>
    /// The property changes only if it was true. In that case OnPreviewSwappedChanged switches the
    /// overlay to the video attachment and clears IsMediumStreamInPrimary.
    /// </summary>
    [RelayCommand]
    private void ToggleReceivePresentationSwapped(int layout)
    {
        // Switch from main video logic
        // Presentation in Preview
        PreviewSwapped = false;
    }

    [RelayCommand]
    private void ToggleReceivePresentationDetached()
    {
        // A change to false runs OnReceivePresentationDetachedChanged, which may minimize the
        // presentation window when dual screen is on.
        ReceivePresentationDetached = !ReceivePresentationDetached;
    }

    [RelayCommand]
    private void ToggleParticipantExpanded()
    {
        ParticipantExpanded = !ParticipantExpanded;
    }
}
