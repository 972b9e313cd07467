/*
 * Backs the license agreement window: it loads the license text when the view loads and offers
 * accept and decline commands. Accepting hides the agreement window and then starts activation,
 * while declining requests an app shutdown. When packaged, the text comes from an ms-appx URI;
 * otherwise it comes from a relative path.
 */
using Quabelix.Logging;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.Input;
using H.NotifyIcon;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Helpers;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinUIEx;

namespace WinClient.Presentation.ViewModels.Pages.Settings;

public partial class EulaViewModel : BaseRecipientViewModel
{
    private readonly IActivationService activationService;
    private readonly IAppResolver appResolver;

    /// <summary>
    /// Initialised with null! to satisfy nullable analysis; it stays null until OnViewLoadedAsync
    /// sets EulaContent.
    /// </summary>
    private string eulaContent = null!;

    public EulaViewModel(IActivationService activationService, IAppResolver appResolver,
        ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        this.activationService = activationService;
        this.appResolver = appResolver;
    }

    public string EulaContent
    {
        get => eulaContent;
        // Tells the compiler that eulaContent is non-null after the setter runs.
        [MemberNotNull(nameof(eulaContent))]
        set => SetProperty(ref eulaContent, value);
    }

    public async Task OnViewLoadedAsync()
    {
        EulaContent = await LoadLicenseAsync();
    }

    [RelayCommand, InterceptCommand]
    private Task ConsentAsync()
    {
        // The window is hidden before activation starts, so it is out of view while InitiateAsync
        // runs.
        appResolver.EulaWindow.Hide();
        // Continues the launch the app was started with.
        return activationService.InitiateAsync();
    }

    [RelayCommand, InterceptCommand]
    private Task DeclineAsync()
    {
        return appResolver.RequestShutdownAsync();
    }

    private async Task<string> LoadLicenseAsync()
    {
        var content = RuntimeHelper.IsMSIX
            ? await global::Windows.Storage.FileIO.ReadTextAsync(
                await global::Windows.Storage.StorageFile.GetFileFromApplicationUriAsync(
                    new Uri("ms-appx:///WinClient.Presentation/Assets/License.lic")))
            : await File.ReadAllTextAsync("WinClient.Presentation/Assets/License.lic")
                .ConfigureAwait(true);

        // Every occurrence of the fixed name in the text is replaced with the agreement window's
        // title, so the agreement shows that title instead.
        return content.Replace("Contoso", appResolver.EulaWindow.Title, StringComparison.InvariantCulture);
    }
}
