/*
 * Offers the same provider picker as the main SSO page but without pulse event handling:
 * navigation hands in a TaskCompletionSource and a provider list, Providers shows the list, and
 * Choose or Cancel completes the source with the chosen name or null.
 */
using Quabelix.Logging;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Options;
using WinClient.Core;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
#pragma warning disable CS1998 // async without await

namespace WinClient.Presentation.ViewModels.Pages.Main;

public partial class SSOSettingsViewModel(
    IMainNavigationService navigationService,
    IMainInteractionService interactionService,
    ILoggerFactory loggerFactory
) : BasePageViewModel(navigationService, interactionService, loggerFactory)
{
    private TaskCompletionSource<string>? ssoProvidersSelectedPromise;
    public ObservableCollection<string> Providers = [];

    public override void OnNavigatedTo(object parameter)
    {
        base.OnNavigatedTo(parameter);
        (ssoProvidersSelectedPromise, var providers) =
            ((TaskCompletionSource<string>, IList<string>))parameter;
        Providers.AddRange(providers);
    }

    [RelayCommand]
    [InterceptCommand]
    private void Choose(string provider)
    {
        ssoProvidersSelectedPromise?.TrySetResult(provider);
    }

    [RelayCommand]
    [InterceptCommand]
    private void Cancel()
    {
        // null! only silences the nullable warning; the awaiting caller receives null as the sign
        // of a cancel.
        ssoProvidersSelectedPromise?.TrySetResult(null!);
    }
}
