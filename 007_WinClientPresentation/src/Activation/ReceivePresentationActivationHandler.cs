/*
 * Chooses the monitor the receive-presentation window targets when dual screen is requested. With
 * EnableDualScreen set and at least two monitors, it takes the first monitor not showing the main
 * window and assigns it to the page's view model. Otherwise the target is left unchanged.
 */
using System.Linq;
using WinClient.Core.DTOs;
using WinClient.Presentation.Utilities.Helpers;
using WinClient.Presentation.Views.Pages.ReceivePresentation;
using Quabelix.Logging;
using WinClient.Presentation.Utilities.Extensions;
using Microsoft.UI.Windowing;

namespace WinClient.Presentation.Activation;

public class ReceivePresentationActivationHandler : ActivationHandler<ReceivePresentationActivatedEventArgs>
{
    private readonly IAppResolver appResolver;

    public ReceivePresentationActivationHandler(IAppResolver appResolver, ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.appResolver = appResolver;
    }

    protected override Task<bool> HandleInternalAsync(ReceivePresentationActivatedEventArgs args)
    {
        if (args.EnableDualScreen && HasMultipleMonitors())
        {
            // Prepare receive presentation window on the secondary monitor
            DisplayArea mainWindowArea = DisplayArea.GetFromWindowId(appResolver.MainWindow.AppWindow.Id, DisplayAreaFallback.Primary);
            // Compares each monitor handle with the main window's display id cast to long; with
            // monitors 101 and 202 and the main window on 101, this picks 202.
            // DisplayAreaFallback.Primary supplies the primary display when the window has none.
            MonitorDto targetMonitor = DisplayEnumerationHelper.GetMonitors().First(m => m.Handle != (long)mainWindowArea.DisplayId.Value);

            // If the window hosts some other content, the chosen monitor is dropped and true is
            // still returned.
            if (appResolver.ReceivePresentationWindow.Content is ReceivePresentationPage receivePresentationPage)
            {
                receivePresentationPage.ViewModel.TargetMonitor = targetMonitor;
            }
        }

        return Task.FromResult(true);
    }

    private bool HasMultipleMonitors()
    {
        return DisplayEnumerationHelper.GetMonitors().Count() >= 2;
    }
}

public class ReceivePresentationActivatedEventArgs
{
    public ReceivePresentationActivatedEventArgs(bool enableDualScreen)
    {
        EnableDualScreen = enableDualScreen;
    }

    public bool EnableDualScreen { get; }
}
