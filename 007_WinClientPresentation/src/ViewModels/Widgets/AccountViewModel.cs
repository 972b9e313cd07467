/*
 * Holds the account widget's sign-in flag, display name, initials and sample address as bindable
 * properties. The constructor seeds the name, initials and address from settings, and later
 * display-name messages overwrite the name and initials. The sign-in flag stays false until the
 * first authentication message arrives. The settings command passes opening the settings window to
 * the activation service.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Extensions;
using WinClient.Core.Messages;
using WinClient.Presentation.Activation;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.Windows;

namespace WinClient.Presentation.ViewModels.Widgets;

public partial class AccountViewModel : BaseRecipientViewModel,
    IRecipient<AuthenticationChangedMessage>,
    IRecipient<DisplayNameChangedMessage>
{
    private readonly IActivationService activationService;

    [ObservableProperty]
    private bool isSignedIn;

    [ObservableProperty]
    private string name;

    [ObservableProperty]
    private string avatarText;

    [ObservableProperty]
    private string sampleAddress;

    public AccountViewModel(IActivationService activationService,
        Settings settings,
        BrandSettings brandSettings,
        Quabelix.Logging.ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.activationService = activationService;

        name = settings.DisplayName;
        // The null-conditional call leaves the initials null when no display name is configured.
        avatarText = settings.DisplayName?.Initials();
        // The application name falls back to the brand name when settings carry none.
        sampleAddress = this.ComputeSampleAddress(settings.Host, settings.ApplicationName ?? brandSettings.Name);

        IsActive = true; // Immediately subscribe allowing user to sign in from Settings
    }

    [InterceptMessage]
    public void Receive(AuthenticationChangedMessage message)
    {
        IsSignedIn = message.Authenticated;
    }

    [InterceptMessage]
    public void Receive(DisplayNameChangedMessage message)
    {
        Name = message.Name;
        AvatarText = WinClient.Core.Extensions.StringExtensions.Initials(message.Name);
    }

    [RelayCommand]
    [InterceptCommand]
    private Task SettingsAsync()
    {
        return activationService.ActivateAsync<SettingsWindow>(new SettingsActivatedEventArgs(true));
    }

    private string ComputeSampleAddress(string? host, string appName)
    {
        // Only the first space-separated word is used, lowercased: "Alpha Beta" gives "alpha.com",
        // and an empty app name gives ".com".
        var domain = $"{appName.Split(" ").First().ToLowerInvariant()}.com";
        // A non-empty host replaces the derived domain after the localized local part.
        return $"{"Search_Description".GetLocalized()}@{(string.IsNullOrEmpty(host) ? domain : host)}";
    }
}
