/*
 * Declares a dialog service bound to a XAML Frame. Its methods return nothing, a bool, a nullable
 * bool or a string, depending on the dialog.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.UI.Xaml.Controls;
using WinClient.Domain.Enums;

namespace WinClient.Presentation.Services.Contracts;

public interface IInteractionService
{
    Frame Frame { get; set; }

    Task DisplayModalDialogAsync(string title, string description);
    Task DisplayDiagnosticDialogAsync(string title, string description, string errorDetails);
    Task DisplayErrorDialogAsync(string title, string description);
    Task<bool> DisplayConfirmDialogAsync(string title, string description, DialogButton buttons);
    /// <summary>
    /// Null is available as a third answer, which the plain confirm dialog's bool cannot express.
    /// </summary>
    Task<bool?> DisplayDismissibleConfirmDialogAsync(string title, string description, DialogButton buttons);
    /// <summary>
    /// When masked is true, the prompt is meant to hide what is typed.
    /// </summary>
    Task<string> DisplayPromptDialogAsync(string title, string description, bool masked = false);
    Task DisplayRoomTransferDialogAsync(string roomName);
    Task<string> DisplayPinCodePromptDialogAsync(bool pinRequired);
    Task<bool> DisplayDeviceConsentDialogAsync();
    /// <summary>
    /// Returns the provider chosen from the given list.
    /// </summary>
    Task<string> DisplayIdpProviderPromptDialogAsync(IList<string> providers);
    Task<bool> DisplayLoadingDialogAsync(string title);
    Task<bool> CloseDialogAsync();
}
