/*
 * Shows a user name and password form filled from the credential store. The fields are checked
 * with data annotations, and FormSubmitted is raised only when every check passes. The submit
 * command stays disabled until both fields hold non-blank text.
 */
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WinClient.Core.Contracts.Identity;
using WinClient.Core.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using ILoggerFactory = Quabelix.Logging.ILoggerFactory;

namespace WinClient.Presentation.ViewModels.Widgets;

public partial class RegistrationCredentialsFormViewModel : BaseValidatorViewModel
{
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SubmitCommand))]
    [NotifyDataErrorInfo]
    [Required]
    [MinLength(2)]
    [MaxLength(100)]
    private string? userName;

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SubmitCommand))]
    [NotifyDataErrorInfo]
    [Required]
    private string? password;

    public RegistrationCredentialsFormViewModel(ICredentialStore credentialStore, ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        // The credential is disposed when the constructor ends, after its values are copied. A
        // missing credential or password leaves the fields as empty strings.
        using var credential = credentialStore.Retrieve();
        userName = credential?.UserName ?? string.Empty;
        password = credential?.SecurePassword?.ToPlainString() ?? string.Empty;
    }

    public event EventHandler? FormSubmitted;
    
    [RelayCommand(CanExecute = nameof(CanSubmit))]
    [InterceptCommand]
    private void Submit()
    {
        // Fields can pass CanSubmit yet fail here: a user name of "a" is not blank but breaks
        // MinLength(2), so no event fires.
        ValidateAllProperties();
        
        if (!HasErrors)
        {
            FormSubmitted?.Invoke(this, EventArgs.Empty);
        }
    }

    private bool CanSubmit()
    {
        return !UserName.IsNullOrEmptyOrWhiteSpace() && !Password.IsNullOrEmptyOrWhiteSpace();
    }
}
