/*
 * Carries dialog content from a DialogActivatedEventArgs into the view model of the page shown in
 * the dialog window. The handler copies the four values from the args onto the DialogPage view
 * model, adds a target monitor taken from the settings window, and reports success.
 */
using Quabelix.Logging;
using Quabelix.PulseSharp.Internal.Extensions;
using WinClient.Domain.Enums;
using WinClient.Core.DTOs;
using WinClient.Presentation.Views.Pages.Dialog;
using WinClient.Presentation.Utilities.Extensions;
using WinClient.Presentation.Components.Enums;

namespace WinClient.Presentation.Activation;

public class DialogActivationHandler : ActivationHandler<DialogActivatedEventArgs>
{
    private readonly IAppResolver appResolver;

    public DialogActivationHandler(ILoggerFactory loggerFactory, IAppResolver appResolver)
        : base(loggerFactory)
    {
        this.appResolver = appResolver;
    }

    /// <summary>
    /// Returns true even when the dialog window holds some other content, and in that case nothing
    /// is copied.
    /// </summary>
    protected override Task<bool> HandleInternalAsync(DialogActivatedEventArgs args)
    {
        // Update the dialog with the arguments
        if (appResolver.DialogWindow.Content is DialogPage dialogPage)
        {
            dialogPage.ViewModel.Title = args.Title;
            dialogPage.ViewModel.Description = args.Description;
            dialogPage.ViewModel.Button = args.Button;
            dialogPage.ViewModel.Style = args.Style;

            // Center the dialog to the current selected monitor
            dialogPage.ViewModel.TargetMonitor = appResolver.SettingsWindow.GetMonitor();
        }

        return Task.FromResult(true);
    }
}

/// <summary>
/// Read-only carrier whose values are set once in the constructor; they are not checked, so null
/// strings pass straight to the view model.
/// </summary>
public class DialogActivatedEventArgs
{
    public DialogActivatedEventArgs(string title, string description, DialogButton button, ButtonStyle style)
    {
        Title = title;
        Description = description;
        Button = button;
        Style = style;
    }

    public string Title { get; }
    public string Description { get; }
    public DialogButton Button { get; }
    public ButtonStyle Style { get; }
}
