/*
 * Hands the display being shared to the view model of the send-presentation overlay window.
 * SharedDisplay is set only when that window hosts a SendPresentationOverlayPage, and the handler
 * returns true either way.
 */
using Quabelix.Logging;
using WinClient.Core.DTOs;
using WinClient.Presentation.Views.Pages.SendPresentation;

namespace WinClient.Presentation.Activation;

public class SendPresentationOverlayActivationHandler : ActivationHandler<SendPresentationOverlayActivatedEventArgs>
{
    private readonly IAppResolver appResolver;

    public SendPresentationOverlayActivationHandler(IAppResolver appResolver, ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        this.appResolver = appResolver;
    }

    protected override Task<bool> HandleInternalAsync(SendPresentationOverlayActivatedEventArgs args)
    {
        if (appResolver.SendPresentationOverlayWindow.Content is SendPresentationOverlayPage sendPresentationOverlayPage)
        {
            sendPresentationOverlayPage.ViewModel.SharedDisplay = args.Display;
        }

        return Task.FromResult(true);
    }
}

/// <summary>
/// Immutable carrier for the DisplayDto chosen by the caller; the value is passed through without
/// checks.
/// </summary>
public class SendPresentationOverlayActivatedEventArgs
{
    public SendPresentationOverlayActivatedEventArgs(DisplayDto display)
    {
        Display = display;
    }

    public DisplayDto Display { get; }
}
