/*
 * On launch it shows the splash screen and reports the activation as handled once showing
 * completes.
 */
using Microsoft.UI.Xaml;
using Quabelix.Logging;
using WinClient.Core.Contracts.Visuals;

namespace WinClient.Presentation.Activation;

public class SplashActivationHandler(ISplashService splashService, ILoggerFactory loggerFactory) : ActivationHandler<LaunchActivatedEventArgs>(loggerFactory)
{
  protected override Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args) =>
    splashService.ShowAsync().ContinueWith(_ => true);
}
