/*
 * Checks that a string is an absolute http or https URL. It runs three data-annotation checks
 * through Validator.TryValidateValue: required, a pattern, and ValidateMethod as a custom check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Core.Validation;

public sealed class HyperlinkValidator
{
    /// <summary>
    /// Reads the link from context.ObjectInstance rather than its first parameter, so the context
    /// must be built over the link string itself.
    /// </summary>
    public static ValidationResult? ValidateMethod(string field, ValidationContext context)
    {
        var link = (string)context.ObjectInstance;
        var validUri = Uri.TryCreate(link, UriKind.Absolute, out var uri) &&
                       new[]
                       {
                           Uri.UriSchemeHttps,
                           Uri.UriSchemeHttp
                       }.Contains(uri.Scheme);

        if (!validUri)
        {
            return new HyperlinkValidationResult(link);
        }

        return ValidationResult.Success!;
    }

    public bool ValidateHyperlink(string link)
    {
        var context = new ValidationContext(link);
        var attributes = new List<ValidationAttribute>
        {
            new RequiredAttribute(),
            new RegularExpressionAttribute(@"(https?://[^\s]+)"),
            new CustomValidationAttribute(typeof(HyperlinkValidator), nameof(ValidateMethod))
        };

        var results = new List<ValidationResult>();
        // RegularExpressionAttribute must match the whole string, so any whitespace inside the
        // link makes this return false. Results are collected but not returned.
        return Validator.TryValidateValue(link, context, results, attributes);
    }
}
