/*
 * Holds the conference page's bindable state: selected audio devices, the media layout option,
 * connection state, presentation flags, meeting controls and panel toggles. The CommunityToolkit
 * source generator turns each private field into a public property that raises change
 * notifications when set. Attributes forward those notifications to derived properties and to the
 * Leave command, so bound views refresh together when an underlying field changes.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Quabelix;
using Quabelix.Logging;
using Quabelix.PulseSharp.Api.Domain;
using Quabelix.PulseSharp.Api.Domain.Enums;
using WinClient.Core.Enums;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Core.Models;
using WinClient.Core.Providers;
using WinClient.Core.Services;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Pages.Main;

public partial class ConferenceViewModel : PulseBasePageViewModel,
    IRecipient<ReceivePresentationClosedMessage>, IRecipient<SendPresentationStoppedMessage>,
    IRecipient<ConferenceLeavedMessage>, IRecipient<ConferencePreviewSwappedMessage>,
    IRecipient<ReloadDevicesMessage>, IRecipient<ConferenceSettingsClosedMessage>,
    IRecipient<ConferenceStatisticsOpenedMessage>, IRecipient<OrientationChangedMessage>, IDisposable
{
    /// <summary>
    /// Setting the microphone also raises a change notification for MicrophoneDeviceState; the
    /// speaker selection has no such dependent.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MicrophoneDeviceState))]
    private DeviceModel? _selectedMicrophoneDevice;

    [ObservableProperty]
    private DeviceModel? _selectedSpeakerDevice;

    /// <summary>
    /// Starts as PreviewAndPresentation, and any change refreshes all six self-view and layout
    /// flags listed here.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryActive))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryMinimizedActive))]
    [NotifyPropertyChangedFor(nameof(MainVideoActive))]
    [NotifyPropertyChangedFor(nameof(PresoMainActive))]
    [NotifyPropertyChangedFor(nameof(PresoVideoActive))]
    [NotifyPropertyChangedFor(nameof(PresoOnlyActive))]
    private MediaOption _selectedMediaOption = MediaOption.PreviewAndPresentation;

    /// <summary>
    /// Each change re-queries LeaveCommand's CanExecute, so the command's availability follows the
    /// connection state.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(LeaveCommand))]
    private ConnectionState _connectionState;

    [ObservableProperty]
    private string? _layout;

    /// <summary>
    /// Notifies the four main and presentation layout flags but not the float flags, which depend
    /// on expanded, swapped and detached instead.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MainVideoActive))]
    [NotifyPropertyChangedFor(nameof(PresoMainActive))]
    [NotifyPropertyChangedFor(nameof(PresoVideoActive))]
    [NotifyPropertyChangedFor(nameof(PresoOnlyActive))]
    private bool _receivePresentationStarted;

    /// <summary>
    /// Expanded and detached raise the same four notifications, covering both the presentation
    /// layout flags and the float flags.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PresoMainActive))]
    [NotifyPropertyChangedFor(nameof(PresoVideoActive))]
    [NotifyPropertyChangedFor(nameof(MainFloatActive))]
    [NotifyPropertyChangedFor(nameof(PresoFloatActive))]
    private bool _receivePresentationExpanded;

    /// <summary>
    /// Swapping affects only the float flags.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MainFloatActive))]
    [NotifyPropertyChangedFor(nameof(PresoFloatActive))]
    private bool _receivePresentationSwapped;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(PresoMainActive))]
    [NotifyPropertyChangedFor(nameof(PresoVideoActive))]
    [NotifyPropertyChangedFor(nameof(MainFloatActive))]
    [NotifyPropertyChangedFor(nameof(PresoFloatActive))]
    private bool _receivePresentationDetached;

    [ObservableProperty]
    private bool _handRaised;

    [ObservableProperty]
    private bool _meetingLocked;

    [ObservableProperty]
    private bool _guestsMuted;

    [ObservableProperty]
    private bool _guestsCanUnmute;

    /// <summary>
    /// Participants and chat both notify FadeOutAnimationSuspended and LeftPanelOpened, so opening
    /// either panel updates both.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(FadeOutAnimationSuspended))]
    [NotifyPropertyChangedFor(nameof(LeftPanelOpened))]
    private bool _participantsExpanded;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(FadeOutAnimationSuspended))]
    [NotifyPropertyChangedFor(nameof(LeftPanelOpened))]
    private bool _chatExpanded;

    [ObservableProperty]
    private bool _chatUnread;

    /// <summary>
    /// Only the initiated flag notifies FadeOutAnimationSuspended; SendPresentationStarted raises
    /// no dependent notifications.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(FadeOutAnimationSuspended))]
    private bool _sendPresentationInitiated;

    [ObservableProperty]
    private bool _sendPresentationStarted;

    [ObservableProperty]
    private bool _dialPadOpened;

    /// <summary>
    /// Only MainVideoActive depends on the preview swap among the notified flags.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(MainVideoActive))]
    private bool _previewSwapped;

    [ObservableProperty]
    private bool _settingsOpened;

    [ObservableProperty]
    private bool _statisticsOpened;

    /// <summary>
    /// Refreshes the two self-primary flags, which SelectedMediaOption also notifies.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryActive))]
    [NotifyPropertyChangedFor(nameof(SelfPrimaryMinimizedActive))]
    private bool _selfViewExpanded;
}
