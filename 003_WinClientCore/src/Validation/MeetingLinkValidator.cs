/*
 * Static custom-validation callbacks for a MeetingLinkDto. Each reads the DTO from
 * context.ObjectInstance and checks one field. Every check except the alias check skips values for
 * which IsNullOrEmptyOrWhiteSpace is true. A bad value yields a MeetingLinkValidationResult that
 * names the field and quotes its value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Core.Validation;

public sealed class MeetingLinkValidator
{
    public static ValidationResult? ValidateAlias(string field, ValidationContext context)
    {
        var instance = (MeetingLinkDto)context.ObjectInstance;

        // A null alias fails here, unlike the optional fields below. Any other value must pass
        // AliasValidator's registered-alias check.
        if (instance.Alias == null || !new AliasValidator().ValidateRegisteredAlias(instance.Alias))
        {
            return new MeetingLinkValidationResult("Alias", instance.Alias!);
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidatePin(string field, ValidationContext context)
    {
        var instance = (MeetingLinkDto)context.ObjectInstance;

        if (!instance.Pin.IsNullOrEmptyOrWhiteSpace())
        {
            var size = instance.Pin!.Length;
            // Accepts 4 to 20 characters made only of digits or '#': "1234#" passes, while "123"
            // and "12a4" fail. char.IsDigit also accepts non-ASCII Unicode digits.
            if (size is < 4 or > 20 || !instance.Pin!.All(c => char.IsDigit(c) || c.Equals('#')))
            {
                return new MeetingLinkValidationResult("Pin", instance.Pin!);
            }
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateDisplayName(string field, ValidationContext context)
    {
        var instance = (MeetingLinkDto)context.ObjectInstance;

        // 254 characters is rejected, so at most 253 pass.
        if (!instance.DisplayName.IsNullOrEmptyOrWhiteSpace() && instance.DisplayName!.Length >= 254)
        {
            return new MeetingLinkValidationResult("DisplayName", instance.DisplayName!);
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateBandwidth(string field, ValidationContext context)
    {
        var instance = (MeetingLinkDto)context.ObjectInstance;

        if (!instance.Bandwidth.IsNullOrEmptyOrWhiteSpace())
        {
            // Must parse as an unsigned integer from 256 to 6144 inclusive: "512" passes, while
            // "128", "-1" and "abc" fail.
            if (!uint.TryParse(instance.Bandwidth, out var bandwidth) || bandwidth is < 256 or > 6144)
            {
                return new MeetingLinkValidationResult("Bandwidth", instance.Bandwidth!);
            }
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateRole(string field, ValidationContext context)
    {
        var instance = (MeetingLinkDto)context.ObjectInstance;

        if (!instance.Role.IsNullOrEmptyOrWhiteSpace())
        {
            // The comparison ignores case, so "guest" and "Host" pass.
            var roleUpper = instance.Role!.ToUpperInvariant();
            if (roleUpper != "GUEST" && roleUpper != "HOST")
            {
                return new MeetingLinkValidationResult("Role", instance.Role!);
            }
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateMicrophoneMuted(string field, ValidationContext context)
    {
        var instance = (MeetingLinkDto)context.ObjectInstance;

        // bool.TryParse accepts only "true" or "false", ignoring case, so "1" and "yes" fail.
        if (!instance.MicrophoneMuted.IsNullOrEmptyOrWhiteSpace() && !bool.TryParse(instance.MicrophoneMuted, out _))
        {
            return new MeetingLinkValidationResult("MicrophoneMuted", instance.MicrophoneMuted!);
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateCameraMuted(string field, ValidationContext context)
    {
        var instance = (MeetingLinkDto)context.ObjectInstance;

        if (!instance.CameraMuted.IsNullOrEmptyOrWhiteSpace() && !bool.TryParse(instance.CameraMuted, out _))
        {
            return new MeetingLinkValidationResult("CameraMuted", instance.CameraMuted!);
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateCallTag(string field, ValidationContext context)
    {
        var instance = (MeetingLinkDto)context.ObjectInstance;

        // Same 253-character limit as DisplayName.
        if (!instance.CallTag.IsNullOrEmptyOrWhiteSpace() && instance.CallTag!.Length >= 254)
        {
            return new MeetingLinkValidationResult("CallTag", instance.CallTag!);
        }

        return ValidationResult.Success!;
    }
}
