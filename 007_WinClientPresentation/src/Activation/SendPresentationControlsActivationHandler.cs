/*
 * Hands the display being shared to the view model of the send-presentation controls window.
 * SharedDisplay is set only when that window hosts a SendPresentationControlsPage, and the handler
 * returns true either way.
 */
using Quabelix.Logging;
using WinClient.Core.DTOs;
using WinClient.Presentation.Views.Pages.SendPresentation;

namespace WinClient.Presentation.Activation;

public class SendPresentationControlsActivationHandler : ActivationHandler<SendPresentationControlsActivatedEventArgs>
{
    private readonly IAppResolver appResolver;

    public SendPresentationControlsActivationHandler(IAppResolver appResolver, ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.appResolver = appResolver;
    }

    protected override Task<bool> HandleInternalAsync(SendPresentationControlsActivatedEventArgs args)
    {
        if (appResolver.SendPresentationControlsWindow.Content is SendPresentationControlsPage sendPresentationControlsPage)
        {
            sendPresentationControlsPage.ViewModel.SharedDisplay = args.Display;
        }

        return Task.FromResult(true);
    }
}

/// <summary>
/// Immutable carrier for the DisplayDto chosen by the caller; the value is passed through without
/// checks.
/// </summary>
public class SendPresentationControlsActivatedEventArgs
{
    public SendPresentationControlsActivatedEventArgs(DisplayDto display)
    {
        Display = display;
    }

    public DisplayDto Display { get; }
}
