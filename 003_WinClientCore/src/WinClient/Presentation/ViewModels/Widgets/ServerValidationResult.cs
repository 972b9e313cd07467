/*
 * Validation failure whose message is the Pulse error description, with a flag that tells callers
 * whether to show the error.
 */
using System.ComponentModel.DataAnnotations;
using WinClient.Core.DTOs;

namespace WinClient.Presentation.ViewModels.Widgets;

public class ServerValidationResult : ValidationResult
{
    public ServerValidationResult(PulseErrorDto pulseError, bool displayError)
        : base(pulseError.Description)
    {
        DisplayError = displayError;
    }

    public bool DisplayError { get; }
}
