/*
 * A ValidationResult whose message names the failing field and quotes its value, for example Pin
 * "12a" is invalid; it carries no member names.
 */
using System.ComponentModel.DataAnnotations;

namespace WinClient.Presentation.ViewModels.Widgets
{
    public class DeepLinkValidationResult : ValidationResult
    {
        public DeepLinkValidationResult(string fieldName, string fieldValue)
            : base($"{fieldName} \"{fieldValue}\" is invalid.")
        {

        }
    }
}
