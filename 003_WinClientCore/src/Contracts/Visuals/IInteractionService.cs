/*
 * UI dialog contract. Init receives the frame that hosts the overlays, and callers can then show
 * modal, information, error, diagnostic, confirm, prompt and task-specific dialogs, and close the
 * open one. Confirm dialogs return a bool, and prompts return the entered string.
 */
using System.Collections.Generic;
using WinClient.Core.DTOs;
using WinClient.Domain.Enums;

namespace WinClient.Core.Contracts.Visuals;

public interface IInteractionService
{
    /// <summary>
    /// Initialize UI overlays.
    /// </summary>
    void Init(object frame);

    // Dialogs
    Task DisplayModalDialogAsync(string title, string description);

    /// <summary>
    /// Takes errorDetails separately from the description shown to the user.
    /// </summary>
    Task DisplayDiagnosticDialogAsync(string title, string description, string errorDetails);

    Task DisplayInformationDialogAsync(string title, string description);

    Task DisplayErrorDialogAsync(string title, string description);

    /// <summary>
    /// buttons picks the DialogButton set, and the bool result carries the user's choice.
    /// </summary>
    Task<bool> DisplayConfirmDialogAsync(string title, string description, DialogButton buttons);

    /// <summary>
    /// The bool? result allows a third outcome besides true and false.
    /// </summary>
    Task<bool?> DisplayDismissibleConfirmDialogAsync(string title, string description, DialogButton buttons);

    /// <summary>
    /// masked defaults to false, so input is shown unless the caller asks otherwise.
    /// </summary>
    Task<string> DisplayPromptDialogAsync(string title, string description, bool masked = false);

    Task DisplayRoomTransferDialogAsync(string roomName);

    /// <summary>
    /// pinRequired is passed in by the caller, and the entered PIN comes back as a string.
    /// </summary>
    Task<string> DisplayPinCodePromptDialogAsync(bool pinRequired);

    Task<bool> DisplayDeviceConsentDialogAsync();

    Task<string> DisplayIdpProviderPromptDialogAsync(IList<string> providers);

    /// <summary>
    /// Receives both the new ProvisionLinkDto and the old alias so the two can be shown together.
    /// </summary>
    Task<bool> DisplayUserProvisionPromptDialogAsync(ProvisionLinkDto provisionLink, string oldAlias);

    Task<bool> DisplayExternalLinkConfirmDialogAsync(string title, Uri url);

    Task<bool> DisplayLoadingDialogAsync(string title);

    Task<bool> CloseDialogAsync();
}
