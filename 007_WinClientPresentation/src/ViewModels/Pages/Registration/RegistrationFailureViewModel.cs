/*
 * Shows a failed registration and lets the user correct the shared form and retry. The error
 * received at navigation is kept in a field and handed to the form's FailSubmit when the view
 * loads, and later RegistrationFailed events pass new errors the same way. The paste command fills
 * the form from clipboard lines. The register command builds login DTOs from the form and moves to
 * the success page only when sign-in returns true.
 */
using Windows.System;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Quabelix.Logging;
using Quabelix.PulseSharp.Internal.Extensions;
using Quabelix.PulseSharp.NativeEnums;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Internal;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Domain.Enums;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Presentation.ViewModels.Pages.Registration;

using Settings = global::WinClient.Core.Configuration.Settings;

public partial class RegistrationFailureViewModel : PulseBasePageViewModel
{
    private readonly IIdentityService identityService;
    private readonly IClipboardService clipboardService;
    private readonly Settings settings;

    /// <summary>
    /// Starts as the default error type with an empty message, so if the page is reached without a
    /// PulseErrorDto parameter, OnViewLoadedAsync passes this placeholder to FailSubmit.
    /// </summary>
    private PulseErrorDto error = new PulseErrorDto(default(PulseErrorType), string.Empty);

    public RegistrationFailureViewModel(IRegistrationNavigationService navigationService, IMainInteractionService interactionService, PulseEventSubscriber eventSubscriber, ILoggerFactory loggerFactory, IIdentityService identityService, IClipboardService clipboardService, Settings settings, RegistrationFormViewModel formViewModel) :
        base(navigationService, interactionService, eventSubscriber, loggerFactory)
    {
        this.identityService = identityService;
        this.clipboardService = clipboardService;
        this.settings = settings;

        FormViewModel = formViewModel;
    }

    public RegistrationFormViewModel FormViewModel { get; }

    public override void OnNavigatedTo(object parameter)
    {
        base.OnNavigatedTo(parameter);

        // A parameter of any other type, including null, is ignored and the previous error stays.
        if (parameter is PulseErrorDto pulseError)
        {
            error = pulseError;
        }
    }

    protected override void RegisterEvents()
    {
        EventSubscriber.RegistrationFailed += OnRegistrationFailed;
        EventSubscriber.TlsApprovalRequested += OnTlsApprovalRequestedAsync;
    }

    protected override void UnregisterEvents()
    {
        EventSubscriber.RegistrationFailed -= OnRegistrationFailed;
        EventSubscriber.TlsApprovalRequested -= OnTlsApprovalRequestedAsync;
    }

    public override Task OnViewLoadedAsync()
    {
        FormViewModel.FailSubmit(error);

        return Task.CompletedTask;
    }

    private void OnRegistrationFailed(RegistrationFailedEventArgs args)
    {
        // The error type's enum name is the lookup key passed to GetLocalizedOr, with the event's
        // own message as the second argument; FailSubmit runs through DispatchAsync rather than
        // directly in the handler.
        DispatchAsync(() => FormViewModel.FailSubmit(new PulseErrorDto(args.ErrorType, args.ErrorType.ToString().GetLocalizedOr(args.ErrorMessage))));
    }

    private async Task<bool> OnTlsApprovalRequestedAsync(TlsApprovalRequestedEventArgs args)
    {
        // When insecure connections are allowed, the user decides and the confirm dialog's result
        // is returned; otherwise an error dialog is shown and the request is refused with false.
        if (settings.AllowInsecureConnections)
        {
            var title = "Join_TlsDegradeWarnModalTitle".GetLocalized();
            var descriptionTemplate = "Join_TlsDegradeWarnModalDescription".GetLocalized();
            var description = descriptionTemplate.FormatWith(args.Host, args.Reason);

            return await InteractionService.DisplayConfirmDialogAsync(title, description, DialogButton.OKCancel).ConfigureAwait(false);
        }

        var errorTitle = "Join_TlsDegradeErrModalTitle".GetLocalized();
        var errorDescriptionTemplate = "Join_TlsDegradeErrModalDescription".GetLocalized();
        var errorDescription = errorDescriptionTemplate.FormatWith(args.Host, args.Reason);

        await InteractionService.DisplayErrorDialogAsync(errorTitle, errorDescription).ConfigureAwait(false);

        return false;
    }

    [RelayCommand(CanExecute = nameof(CanPaste))]
    [InterceptCommand]
    private async Task PasteAsync()
    {
        // ConfigureAwait(true) resumes on the captured context, so the form properties below are
        // set from that context.
        string[] textLines = await clipboardService.GetTextLinesAsync().ConfigureAwait(true);

        // Lines map in order to alias, host, user name and password; a missing line clears its
        // field and extra lines are ignored, so two lines set Alias and Host and empty UserName
        // and Password.
        FormViewModel.Alias = textLines.Length > 0 ? textLines[0] : string.Empty;
        FormViewModel.Host = textLines.Length > 1 ? textLines[1] : string.Empty;
        FormViewModel.UserName = textLines.Length > 2 ? textLines[2] : string.Empty;
        FormViewModel.Password = textLines.Length > 3 ? textLines[3] : string.Empty;
    }

    private bool CanPaste() => clipboardService.ContainsText();

    [RelayCommand]
    [InterceptCommand]
    private async Task RegisterAsync()
    {
        var endpoint = new EndpointDto(FormViewModel.Alias, FormViewModel.Host);
        // The using declaration disposes the credential when the method returns, after SignInAsync
        // has completed.
        using var credential = new CredentialDto(FormViewModel.UserName, FormViewModel.Password.ToSecureString());
        var login = new LoginDto(endpoint, credential);

        bool signInSuccess = await identityService.SignInAsync(login).ConfigureAwait(false);

        // On false nothing happens here and the form keeps its values.
        if (signInSuccess)
        {
            await SendMessageAsync(new AuthenticationChangedMessage(true)).ConfigureAwait(false);

            await NavigateToAsync<RegistrationSuccessViewModel>().ConfigureAwait(false);
        }
    }
}
