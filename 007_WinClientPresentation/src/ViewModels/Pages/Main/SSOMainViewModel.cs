/*
 * Shows a list of single sign-on providers handed in at navigation and reports the user's pick
 * back through a TaskCompletionSource that the navigating code supplied. OnNavigatedTo stores that
 * source and fills Providers, and the Choose and Cancel commands complete it with a provider name
 * or null. While pulse events are registered, an aborted or failed registration sends the user to
 * the Hello page instead.
 */
using Quabelix.Logging;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Options;
using Quabelix.PulseSharp.Api;
using Quabelix.PulseSharp.Internal;
using WinClient.Core;
using WinClient.Core.Contracts.Visuals;
using WinClient.Core.Extensions;
using WinClient.Presentation.Utilities.Middleware;
using WinClient.Presentation.ViewModels.Pages.Base;
#pragma warning disable CS1998 // async without await

namespace WinClient.Presentation.ViewModels.Pages.Main;

public partial class SSOMainViewModel(
    IMainNavigationService navigationService,
    IMainInteractionService interactionService,
    PulseEventSubscriber eventSubscriber,
    ILoggerFactory loggerFactory
) : PulseBasePageViewModel(navigationService, interactionService, eventSubscriber, loggerFactory)
{
    /// <summary>
    /// Set only in OnNavigatedTo, so the null-conditional calls in the commands do nothing if
    /// navigation never supplied it.
    /// </summary>
    private TaskCompletionSource<string>? ssoProvidersSelectedPromise;
    public ObservableCollection<string> Providers = [];

    public override void OnNavigatedTo(object parameter)
    {
        base.OnNavigatedTo(parameter);
        (ssoProvidersSelectedPromise, var providers) =
            ((TaskCompletionSource<string>, IList<string>))parameter;
        Providers.AddRange(providers);
    }

    protected override void RegisterEvents()
    {
        // Each handler added here is removed in UnregisterEvents with the same method group, so
        // the two lists must stay in step.
        EventSubscriber.RegistrationAborted += OnRegistrationAborted;
        EventSubscriber.RegistrationFailed += OnRegistrationFailed;
    }

    protected override void UnregisterEvents()
    {
        EventSubscriber.RegistrationAborted -= OnRegistrationAborted;
        EventSubscriber.RegistrationFailed -= OnRegistrationFailed;
    }

    private async void OnRegistrationAborted(RegistrationAbortedEventArgs args)
    {
        await NavigateToAsync<HelloViewModel>();
    }

    private async void OnRegistrationFailed(RegistrationFailedEventArgs args)
    {
        await NavigateToAsync<HelloViewModel>();
    }

    [RelayCommand]
    [InterceptCommand]
    private void Choose(string provider)
    {
        // TrySetResult lets only the first Choose or Cancel complete the source; later clicks
        // return false and change nothing.
        ssoProvidersSelectedPromise?.TrySetResult(provider);
    }

    [RelayCommand]
    [InterceptCommand]
    private void Cancel()
    {
        ssoProvidersSelectedPromise?.TrySetResult(null!);
    }
}
