/*
 * Shows an alias and host form filled from Settings. On submit it validates both fields with data
 * annotations and raises FormSubmitted only if no errors remain. The command is enabled only while
 * both fields hold non-blank text.
 */
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WinClient.Core.Configuration;
using WinClient.Core.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using ILoggerFactory = Quabelix.Logging.ILoggerFactory;

namespace WinClient.Presentation.ViewModels.Widgets;

public partial class RegistrationEndpointFormViewModel : BaseValidatorViewModel
{
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SubmitCommand))]
    [NotifyDataErrorInfo]
    [Required]
    [EmailAddress]
    private string? alias;

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SubmitCommand))]
    [NotifyDataErrorInfo]
    [Required]
    [MinLength(2)]
    [MaxLength(100)]
    private string? host;

    public RegistrationEndpointFormViewModel(Settings settings, ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        alias = settings.Alias;
        host = settings.Host;
    }

    public event EventHandler? FormSubmitted;
    
    [RelayCommand(CanExecute = nameof(CanSubmit))]
    [InterceptCommand]
    private void Submit()
    {
        // The alias must also look like an email address, so a non-blank value such as "abc"
        // enables the command but still blocks the event.
        ValidateAllProperties();
        
        if (!HasErrors)
        {
            FormSubmitted?.Invoke(this, EventArgs.Empty);
        }
    }

    private bool CanSubmit()
    {
        return !Alias.IsNullOrEmptyOrWhiteSpace() && !Host.IsNullOrEmptyOrWhiteSpace();
    }
}
