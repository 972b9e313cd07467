/*
 * Supplies the text for an About settings page: the app's version description, a second version
 * description from the versioning service, and the license text as lines. Both version strings are
 * set once in the constructor. The license lines are read only when the view reports it has
 * loaded, from Licenses.txt in an Assets folder whose base path depends on whether the app runs
 * packaged.
 */
using Quabelix.Logging;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Storage;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Helpers;
using WinClient.Presentation.ViewModels.Pages.Base;

namespace WinClient.Presentation.ViewModels.Pages.Settings;

public partial class AboutSettingsViewModel : BasePageViewModel
{
    private readonly IFileService fileService;

    [ObservableProperty] private string versionDescription;
    [ObservableProperty] private string pulseVersionDescription;
    /// <summary>
    /// Null until OnViewLoadedAsync finishes, so the view has no license lines to show before then.
    /// </summary>
    [ObservableProperty] private string[] licenseContentLines;

    public AboutSettingsViewModel(ISettingsNavigationService navigationService,
        ISettingsInteractionService interactionService, ILoggerFactory loggerFactory,
        IVersioningService versioningService, IFileService fileService,
        WinClient.Core.Configuration.Settings settings) : base(navigationService,
        interactionService, loggerFactory)
    {
        // The backing fields are assigned directly instead of through the generated properties, so
        // construction raises no change notifications.
        this.versionDescription = versioningService.GetAppVersionDescription(settings.ApplicationName);
        this.pulseVersionDescription = versioningService.GetPulseVersionDescription();
        this.fileService = fileService;
    }

    public override async Task OnViewLoadedAsync()
    {
        // Setting the generated property raises change notification, which lets the view show the
        // lines once they are read.
        LicenseContentLines = await ReadLicensesAsync();
    }

    private async Task<string[]> ReadLicensesAsync()
    {
        // A packaged app must resolve the install folder itself; an unpackaged one uses the
        // executable's folder, not the working directory.
        var directory = RuntimeHelper.IsMSIX
            ? Path.Combine(global::Windows.ApplicationModel.Package.Current.InstalledLocation.Path,
                "WinClient.Presentation", "Assets")
            : Path.Combine(AppContext.BaseDirectory, "WinClient.Presentation", "Assets");

        // The file service gets the folder and file name separately and returns the content as an
        // array of strings.
        return await fileService.ReadAsync(directory, "Licenses.txt");
    }
}
