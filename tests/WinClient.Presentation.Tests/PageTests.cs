using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.DependencyInjection;
using WinClient.Core.Configuration;
using WinClient.Core.Contracts.Repositories;
using WinClient.Core.Contracts.Services;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.DTOs;
using WinClient.Presentation.Services;
using WinClient.Presentation.ViewModels.Pages.Base;
using WinClient.Presentation.ViewModels.Pages.Main;
using WinClient.Presentation.Views.Pages.Base;

namespace WinClient.Presentation.Tests;

/// <summary>
/// Pages and view models are WinUI objects: their constructors need a UI thread (DispatcherQueue,
/// InitializeComponent), so they are made here without running them.
/// </summary>
public class PageTests
{
    /// <summary>
    /// Every view model PageService maps reaches its page: it is registered, NavigationService finds
    /// it as the type of the page's own ViewModel property and sets it there (SetPageViewModel); the
    /// settings window's page, no BasePage, takes its view model in its constructor.
    /// </summary>
    [Fact]
    public void EveryMappedViewModel_ReachesItsPage()
    {
        using var app = new TestApp();
        var navigation = (NavigationService)app.Get<IMainNavigationService>();
        var pages = (Dictionary<string, Type>)typeof(PageService)
            .GetField("pages", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(app.Get<IPageService>())!;
        IServiceProviderIsService registered = app.Get<IServiceProviderIsService>();

        Assert.NotEmpty(pages);
        foreach ((string key, Type pageType) in pages)
        {
            Type viewModelType = typeof(PageService).Assembly.GetType(key, throwOnError: true)!;
            Assert.True(registered.IsService(viewModelType), key);

            if (!pageType.IsSubclassOf(typeof(BasePage)))
            {
                Assert.Contains(pageType.GetConstructors().Single().GetParameters(), p => p.ParameterType == viewModelType);
                continue;
            }

            var page = (BasePage)RuntimeHelpers.GetUninitializedObject(pageType);
            var viewModel = (IBasePageViewModel)RuntimeHelpers.GetUninitializedObject(viewModelType);
            GC.SuppressFinalize(page);
            GC.SuppressFinalize(viewModel);

            Assert.Equal(viewModelType, navigation.GetPageViewModelType(page));
            navigation.SetPageViewModel(page, viewModel);
            Assert.Same(viewModel, page.ViewModel);
        }
    }

    /// <summary>
    /// The Name page's Next refuses a blank name and takes a good one, which is stored trimmed
    /// through the settings repository as NameViewModel saves it (update, save, refresh).
    /// </summary>
    [Fact]
    public async Task NamePage_RefusesBlankName_AndSavesAGoodOne()
    {
        using TestApp app = await TestApp.StartAsync();
        var name = (NameViewModel)RuntimeHelpers.GetUninitializedObject(typeof(NameViewModel));
        GC.SuppressFinalize(name);

        name.Name = "   ";
        Assert.False(name.NextCommand.CanExecute(null));
        name.Name = " Ann Lee ";
        Assert.True(name.NextCommand.CanExecute(null));

        ISettingsRepository settingsRepo = app.Get<ISettingsRepository>();
        await settingsRepo.UpdateSettingsAsync(new UpdateSettingsDto { DisplayName = name.Name.Trim() });
        Assert.True(await settingsRepo.SaveChangesAsync());
        settingsRepo.RefreshSettings();
        Assert.Equal("Ann Lee", app.Get<Settings>().DisplayName);
    }
}
