/*
 * Validation failure whose message names the field and quotes its value, such as: Pin "12" is
 * invalid.
 */
using System.ComponentModel.DataAnnotations;

namespace WinClient.Presentation.ViewModels.Widgets;

public class MeetingLinkValidationResult : ValidationResult
{
    public MeetingLinkValidationResult(string fieldName, string fieldValue)
        : base($"{fieldName} \"{fieldValue}\" is invalid.")
    {
    }
}
