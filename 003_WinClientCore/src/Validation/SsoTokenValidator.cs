/*
 * Custom-validation callback for SsoTokenDto. It passes only when Method contains both "saml" and
 * "token" as case-sensitive substrings, so "saml-token" passes and "SAML-token" fails.
 */
using System;
using System.ComponentModel.DataAnnotations;
using WinClient.Core.DTOs;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Core.Validation;

public sealed class SsoTokenValidator
{
    public static ValidationResult? ValidateMethod(string field, ValidationContext context)
    {
        var instance = (SsoTokenDto)context.ObjectInstance;

        if (!instance.Method.Contains("saml", StringComparison.Ordinal) ||
            !instance.Method.Contains("token", StringComparison.Ordinal))
        {
            return new SsoTokenValidationResult("Method", instance.Method);
        }

        return ValidationResult.Success!;
    }
}
