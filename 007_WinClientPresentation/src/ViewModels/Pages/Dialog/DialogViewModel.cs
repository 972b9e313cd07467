namespace WinClient.Presentation.ViewModels.Pages.Dialog;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Quabelix.Logging;
using WinClient.Core.Contracts.Services;
using WinClient.Core.DTOs;
using WinClient.Core.Messages;
using WinClient.Domain.Enums;
using WinClient.Presentation.Components.Enums;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Windows;

/// <summary>
/// View-Model for the dialog window.
/// </summary>
public partial class DialogViewModel : BaseRecipientViewModel
{
    private readonly IActivationService activationService;
    private readonly DialogWindow window;

    /// <summary>
    /// Initializes a new instance of the <see cref="DialogViewModel"/> class.
    /// </summary>
    /// <param name="loggerFactory">The logger factory.</param>
    /// <param name="activationService">The activation service.</param>
    /// <param name="appResolver">The application resolver used to resolve the window.</param>
    public DialogViewModel(ILoggerFactory loggerFactory, IActivationService activationService, IAppResolver appResolver)
        : base(loggerFactory)
    {
        this.activationService = activationService;
        // The window is resolved once here; every later centring call targets this same instance.
        this.window = appResolver.DialogWindow;
    }

    /// <inheritdoc/>
    public Task<bool> RequestCloseAsync() => Task.FromResult(true);

    /// <summary>
    /// Executes the cancel command by deactivating the dialog and sending a 'no' dialog response.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private void Cancel()
    {
        // Same order as Proceed: hide first, then send, so either outcome leaves the window in the
        // same state.
        this.activationService.Deactivate<DialogWindow>();
        this.Messenger.Send(new DialogResponseMessage(false));
    }

    /// <summary>
    /// Executes the proceed command by deactivating the dialog and sending a 'yes' dialog response.
    /// </summary>
    [RelayCommand]
    [InterceptCommand]
    private void Proceed()
    {
        // The dialog is hidden before the answer goes out, so recipients acting on it never see
        // the dialog still shown.
        this.activationService.Deactivate<DialogWindow>();
        this.Messenger.Send(new DialogResponseMessage(true));
    }

    /// <summary>
    /// Setting this moves the dialog through OnTargetMonitorChanged.
    /// </summary>
    [ObservableProperty]
    private MonitorDto targetMonitor;

    [ObservableProperty]
    private string title;

    [ObservableProperty]
    private string description;

    [ObservableProperty]
    private DialogButton button;

    [ObservableProperty]
    private ButtonStyle style;

    /// <summary>
    /// The source generator calls this after TargetMonitor changes, so assigning a monitor
    /// re-centres the window at once; assigning an equal value raises no change and leaves the
    /// window where it is.
    /// </summary>
    [InterceptProperty]
    partial void OnTargetMonitorChanged(MonitorDto value) => this.window.CenterOnScreen(value);
}
