/*
 * Handles launches made through the provisioning protocol whose query starts with "?data=", and
 * marks itself as deferred. It reads the protocol URI from the current app instance's activation
 * arguments and resolves the shell view model. After hiding the splash screen, it runs the shell
 * view model's provisioning-link command with that URI on the main window's dispatcher queue.
 */
using CommunityToolkit.WinUI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.Windows.AppLifecycle;
using Quabelix.Logging;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.ViewModels.Pages.Main;
using IProtocolActivatedEventArgs = Windows.ApplicationModel.Activation.IProtocolActivatedEventArgs;
using WinClient.Domain.Constants;

namespace WinClient.Presentation.Activation;

public class UserProvisionActivationHandler(
  IServiceProvider serviceProvider,
  ISplashService splashService,
  IAppResolver appResolver,
  ILoggerFactory loggerFactory) : ActivationHandler<LaunchActivatedEventArgs>(loggerFactory)
{
  public override bool Deferred => true;

  protected override bool CanHandleInternal(LaunchActivatedEventArgs args) =>
    AppInstance.GetCurrent().HasProtocol(Protocols.QuabelixProvision, query => query.StartsWith("?data="));

  protected override async Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
  {
    var eventArgs = AppInstance.GetCurrent().GetActivatedEventArgs();
    // The activation data is cast straight to protocol arguments, so a non-protocol activation
    // reaching this point would throw an invalid cast.
    var protocolArgs = (IProtocolActivatedEventArgs)eventArgs.Data;
    var provisionLinkUrl = protocolArgs.Uri.ToString();

    var shellViewModel = serviceProvider.GetRequiredService<ShellViewModel>();
    await splashService.HideAsync().ConfigureAwait(false);
    // EnqueueAsync awaits the command itself on the dispatcher thread at low priority, so the
    // handler returns only after provisioning has run.
    await appResolver.MainWindow.DispatcherQueue.EnqueueAsync(() => shellViewModel.LinkUserProvisioningCommand.ExecuteAsync(provisionLinkUrl), Microsoft.UI.Dispatching.DispatcherQueuePriority.Low).ConfigureAwait(false);

    return true;
  }
}
