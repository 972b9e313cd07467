/*
 * Opens a meeting from a link when the app is activated through the quabelix protocol. The full
 * activation URI is read from the current AppInstance, and the splash screen is hidden. The
 * shell's LinkMeetingCommand then runs with that URI on the main window's dispatcher.
 */
using CommunityToolkit.WinUI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Windows.AppLifecycle;
using Microsoft.UI.Dispatching;
using Quabelix.Logging;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Core.Contracts.Visuals;
using WinClient.Presentation.ViewModels.Pages.Main;
using Windows.ApplicationModel.Activation;
using LaunchActivatedEventArgs = Microsoft.UI.Xaml.LaunchActivatedEventArgs;
using WinClient.Domain.Constants;

namespace WinClient.Presentation.Activation;

public class MeetingLinkActivationHandler : ActivationHandler<LaunchActivatedEventArgs>
{
    private readonly IServiceProvider serviceProvider;
    private readonly ISplashService splashService;
    private readonly IAppResolver appResolver;

    public MeetingLinkActivationHandler(
        IServiceProvider serviceProvider,
        ISplashService splashService,
        IAppResolver appResolver,
        ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.serviceProvider = serviceProvider;
        this.splashService = splashService;
        this.appResolver = appResolver;
    }

    public override bool Deferred => true;

    protected override bool CanHandleInternal(LaunchActivatedEventArgs args)
    {
        // Handles only activations through the quabelix protocol.
        return AppInstance.GetCurrent().HasProtocol(Protocols.Quabelix);
    }

    protected override async Task<bool> HandleInternalAsync(LaunchActivatedEventArgs args)
    {
        // The cast holds because CanHandleInternal accepts only protocol activations; the args
        // parameter itself is not used.
        IProtocolActivatedEventArgs protocolArgs = (IProtocolActivatedEventArgs)AppInstance.GetCurrent().GetActivatedEventArgs().Data;
        string meetingLink = protocolArgs.Uri.ToString();

        // ShellViewModel is resolved from the service provider at handling time, not taken through
        // the constructor.
        ShellViewModel shellViewModel = serviceProvider.GetRequiredService<ShellViewModel>();

        // Unlike LaunchActivationHandler, this hides the splash before the command runs, then
        // waits for the queued command before returning true.
        await splashService.HideAsync().ConfigureAwait(false);
        await appResolver.MainWindow.DispatcherQueue.EnqueueAsync(() => shellViewModel.LinkMeetingCommand.ExecuteAsync(meetingLink), DispatcherQueuePriority.Low).ConfigureAwait(false);

        return true;
    }
}
