/*
 * Validation failure whose message names the field and quotes its value, such as: Method "x" is
 * invalid.
 */
using System.ComponentModel.DataAnnotations;

namespace WinClient.Presentation.ViewModels.Widgets;

public class SsoTokenValidationResult : ValidationResult
{
    public SsoTokenValidationResult(string fieldName, string fieldValue)
        : base($"{fieldName} \"{fieldValue}\" is invalid.")
    {
    }
}
