/*
 * Validation failure with two forms: a field name and value quoted into a fixed message, or a
 * caller-supplied message used as is.
 */
using System.ComponentModel.DataAnnotations;

namespace WinClient.Presentation.ViewModels.Widgets;

public class ProvisionLinkValidationResult : ValidationResult
{
    public ProvisionLinkValidationResult(string fieldName, string fieldValue)
        : base($"{fieldName} \"{fieldValue}\" is invalid.")
    {
    }

    public ProvisionLinkValidationResult(string errorMessage)
        : base(errorMessage)
    {
    }
}
