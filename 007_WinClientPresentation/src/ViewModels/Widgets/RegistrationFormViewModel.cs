/*
 * Combines alias, host, user name and password into one registration form that validates locally
 * and can also show server errors reported after submit. Submit clears any stored server error,
 * runs all annotation checks and raises FormSubmitted when none fail. The caller then reports a
 * failed server attempt through FailSubmit, which stores the error and revalidates so the custom
 * validators attach it to fields. GenericError shows the first such server error, and IsSignedIn
 * follows AuthenticationChangedMessage while the instance is subscribed.
 */
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Quabelix.PulseSharp.NativeEnums;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using ILoggerFactory = Quabelix.Logging.ILoggerFactory;

namespace WinClient.Presentation.ViewModels.Widgets;

public partial class RegistrationFormViewModel : BaseValidatorViewModel,
    IRecipient<AuthenticationChangedMessage>
{
    private readonly IMessenger messenger;
    /// <summary>
    /// Errors in this set are tied to the host field alone. Any other non-success error is also
    /// attached to alias, user name and password.
    /// </summary>
    private readonly PulseErrorType[] hostErrors = [PulseErrorType.PULSE_ERROR_NET_COULDNT_RESOLVE_HOST, PulseErrorType.PULSE_ERROR_NET_COULDNT_CONNECT];
    /// <summary>
    /// PULSE_SUCCESS means no server error, so the custom validators pass.
    /// </summary>
    private PulseErrorDto pulseError = new(PulseErrorType.PULSE_SUCCESS, "");

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(GenericError))]
    private bool isSignedIn;

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SubmitCommand))]
    [NotifyDataErrorInfo]
    [Required]
    [EmailAddress]
    [CustomValidation(typeof(RegistrationFormViewModel), nameof(ValidateField))]
    private string? alias;

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SubmitCommand))]
    [NotifyDataErrorInfo]
    [Required]
    [MinLength(2)]
    [MaxLength(100)]
    [CustomValidation(typeof(RegistrationFormViewModel), nameof(ValidateHost))]
    private string? host;

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SubmitCommand))]
    [NotifyDataErrorInfo]
    [Required]
    [MinLength(2)]
    [MaxLength(100)]
    [CustomValidation(typeof(RegistrationFormViewModel), nameof(ValidateField))]
    private string? userName;

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SubmitCommand))]
    [NotifyDataErrorInfo]
    [Required]
    [CustomValidation(typeof(RegistrationFormViewModel), nameof(ValidateField))]
    private string? password;

    public RegistrationFormViewModel(Settings settings, IIdentityService identityService, ICredentialStore credentialStore, IMessenger messenger, ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        this.messenger = messenger;
        
        using var credential = credentialStore.Retrieve();
        isSignedIn = identityService.IsRegistered;
        alias = settings.Alias;
        host = settings.Host;
        userName = credential?.UserName ?? string.Empty;
        password = credential?.SecurePassword?.ToPlainString() ?? string.Empty;
    }

    public event EventHandler? FormSubmitted;

    /// <summary>
    /// This value is computed from the current errors, so it raises no change notice of its own.
    /// Code that alters the validation state raises the notice by hand.
    /// </summary>
    public string? GenericError => GetErrors().OfType<ServerValidationResult>().FirstOrDefault()?.ErrorMessage ?? string.Empty;
    
    // More specific validation for the "host".
    public static ServerValidationResult? ValidateHost(string? host, ValidationContext context)
    {
        var vm = (RegistrationFormViewModel)context.ObjectInstance;
        if (vm.pulseError.Type != PulseErrorType.PULSE_SUCCESS)
        {
            // Any server error is attached to the host, with the flag set only for the resolve and
            // connect errors.
            var hostError = vm.hostErrors.Contains(vm.pulseError.Type);
            return new ServerValidationResult(vm.pulseError, hostError);
        }

        return null;
    }

    // Generic server-based validation used across all fields.
    public static ServerValidationResult? ValidateField(string? field, ValidationContext context)
    {
        var vm = (RegistrationFormViewModel)context.ObjectInstance;
        if (vm.pulseError.Type != PulseErrorType.PULSE_SUCCESS && !vm.hostErrors.Contains(vm.pulseError.Type))
        {
            return new ServerValidationResult(vm.pulseError, false);
        }
        
        return null;
    }
        
    // Call from VM after submit when server failed
    public void FailSubmit(PulseErrorDto error)
    {
        // The error stays stored until the next Submit, so editing a field re-runs its validators
        // and keeps showing this error until then.
        pulseError = error;
        ValidateAllProperties();
        OnPropertyChanged(nameof(GenericError));
    }

    /// <summary>
    /// Messages arrive only between these two calls. RegisterAll subscribes every IRecipient
    /// interface this class implements.
    /// </summary>
    public void SubscribeMessages() => messenger.RegisterAll(this);
    public void UnsubscribeMessages() => messenger.UnregisterAll(this);
    
    [InterceptMessage]
    public void Receive(AuthenticationChangedMessage message)
    {
        IsSignedIn = message.Authenticated;
    }

    [RelayCommand(CanExecute = nameof(CanSubmit))]
    [InterceptCommand]
    private void Submit()
    {
        // Clearing the stored error first lets the custom validators pass, so only the local
        // annotations decide whether the form is submitted.
        pulseError = new PulseErrorDto(PulseErrorType.PULSE_SUCCESS, "");
        ValidateAllProperties();

        if (!HasErrors)
        {
            FormSubmitted?.Invoke(this, EventArgs.Empty);
        }
        else
        {
            // With the server error cleared, GenericError now returns an empty string, and this
            // notice lets the view drop any message left from an earlier FailSubmit.
            OnPropertyChanged(nameof(GenericError));
        }
    }

    private bool CanSubmit()
    {
        return !Alias.IsNullOrEmptyOrWhiteSpace()
               && !Host.IsNullOrEmptyOrWhiteSpace()
               && !UserName.IsNullOrEmptyOrWhiteSpace()
               && !Password.IsNullOrEmptyOrWhiteSpace();
    }
}
