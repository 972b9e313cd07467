/*
 * Copies conference preview options into the view model of the page already shown in the
 * conference preview window. When two or more monitors are present, it also gives that view model
 * the main window's monitor. The arguments class only wraps the options DTO so that it can be
 * routed by type. CanHandleInternal is not overridden, so any argument of that type is accepted.
 */
using WinClient.Core.DTOs;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Utilities.Helpers;
using WinClient.Presentation.ViewModels.Pages.ConferencePreview;
using WinClient.Presentation.Views.Pages.ConferencePreview;
using Quabelix.Logging;
using Windows.Graphics;

namespace WinClient.Presentation.Activation;

public class ConferencePreviewActivationHandler : ActivationHandler<ConferencePreviewActivatedEventArgs>
{
    private readonly IAppResolver appResolver;

    public ConferencePreviewActivationHandler(IAppResolver appResolver, ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        this.appResolver = appResolver;
    }

    protected override Task<bool> HandleInternalAsync(ConferencePreviewActivatedEventArgs args)
    {
        // The window's Content must be a ConferencePreviewPage, or the cast throws
        // InvalidCastException.
        var conferencePreviewPage = (ConferencePreviewPage)appResolver.ConferencePreviewWindow.Content;
        var conferencePreviewViewModel = conferencePreviewPage.ViewModel;

        conferencePreviewViewModel.IsHost = args.PreviewOptions.IsHost;
        conferencePreviewViewModel.MicrophoneMuted = args.PreviewOptions.MicrophoneMuted;
        conferencePreviewViewModel.CameraMuted = args.PreviewOptions.CameraMuted;
        conferencePreviewViewModel.GuestsCanUnmute = args.PreviewOptions.GuestsCanUnmute;
        conferencePreviewViewModel.SelectedMediaOption = args.PreviewOptions.MediaOption;

        // With a single monitor, TargetMonitor is left as it was.
        if (HasMultipleMonitors())
        {
            conferencePreviewViewModel.TargetMonitor = appResolver.MainWindow.GetMonitor();
        }

        // All the work is synchronous, so a completed task carrying true is returned.
        return Task.FromResult(true);
    }

    private bool HasMultipleMonitors()
    {
        return DisplayEnumerationHelper.GetMonitors().Count() >= 2;
    }
}

public class ConferencePreviewActivatedEventArgs
{
    public ConferencePreviewActivatedEventArgs(ConferencePreviewOptionsDto previewOptions)
    {
        PreviewOptions = previewOptions;
    }

    public ConferencePreviewOptionsDto PreviewOptions { get; }
}
