/*
 * Custom-validation callbacks for a ProvisionLinkDto: one whole-object check that some string
 * property is set, plus one check per field. Unlike the meeting-link checks, the field checks skip
 * only null. An empty or whitespace string therefore reaches the parser or list check and fails
 * there where parsing applies. Failures yield ProvisionLinkValidationResult, either naming a field
 * and its value or carrying a free message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using WinClient.Core.DTOs;
using WinClient.Domain.Enums;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Core.Validation;

public sealed class ProvisionLinkValidator
{
    /// <summary>
    /// Reads the DTO from the context, not from the value parameter.
    /// </summary>
    public static ValidationResult? ValidateProvisionLinkDto(object value, ValidationContext context)
    {
        var instance = (ProvisionLinkDto)context.ObjectInstance;

        if (instance == null)
        {
            return ValidationResult.Success!;
        }

        // Reflects over the public instance properties of the runtime type that are declared as
        // string. Null and empty count as unset, but whitespace counts as set. If the type has no
        // string properties, All returns true and validation fails.
        var isAllNull = instance.GetType()
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.PropertyType == typeof(string))
            .All(p => string.IsNullOrEmpty((string?)p.GetValue(instance)));

        if (isAllNull)
        {
            return new ProvisionLinkValidationResult("At least one Value must be set.");
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateAlias(string field, ValidationContext context)
    {
        var instance = (ProvisionLinkDto)context.ObjectInstance;

        // Null is allowed. Any other value must pass AliasValidator's fully qualified check, which
        // is a different rule from the registered-alias check used for meeting links.
        if (instance.Alias != null && !new AliasValidator().ValidateFullyQualifiedAlias(instance.Alias))
        {
            return new ProvisionLinkValidationResult("Alias", instance.Alias!);
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateVideoQuality(string field, ValidationContext context)
    {
        var instance = (ProvisionLinkDto)context.ObjectInstance;

        // Parses into VideoQuality ignoring case. Enum.TryParse also accepts numeric text such as
        // "5".
        if (instance.VideoQuality != null && !Enum.TryParse<VideoQuality>(instance.VideoQuality, true, out _))
        {
            return new ProvisionLinkValidationResult("VideoQuality", instance.VideoQuality!);
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateDefaultJoin(string field, ValidationContext context)
    {
        var instance = (ProvisionLinkDto)context.ObjectInstance;

        // Compared after uppercasing, so "video" and "Audio" pass.
        var allowedValues = new[] { "VIDEO", "AUDIO", "PRESENTATION" };

        if (instance.DefaultJoin != null && !allowedValues.Contains(instance.DefaultJoin.ToUpperInvariant()))
        {
            return new ProvisionLinkValidationResult("DefaultJoin", instance.DefaultJoin!);
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateMuteCameraOnJoin(string field, ValidationContext context)
    {
        var instance = (ProvisionLinkDto)context.ObjectInstance;

        // Each boolean field accepts "true" or "false" in any case. An empty string fails because
        // only null is skipped.
        if (instance.MuteCameraOnJoin != null && !bool.TryParse(instance.MuteCameraOnJoin, out _))
        {
            return new ProvisionLinkValidationResult("MuteCameraOnJoin", instance.MuteCameraOnJoin!);
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateMuteMicrophoneOnJoin(string field, ValidationContext context)
    {
        var instance = (ProvisionLinkDto)context.ObjectInstance;

        if (instance.MuteMicrophoneOnJoin != null && !bool.TryParse(instance.MuteMicrophoneOnJoin, out _))
        {
            return new ProvisionLinkValidationResult("MuteMicrophoneOnJoin", instance.MuteMicrophoneOnJoin!);
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateOpenSharedContent(string field, ValidationContext context)
    {
        var instance = (ProvisionLinkDto)context.ObjectInstance;

        if (instance.OpenSharedContent != null && !bool.TryParse(instance.OpenSharedContent, out _))
        {
            return new ProvisionLinkValidationResult("OpenSharedContent", instance.OpenSharedContent!);
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateAutoStart(string field, ValidationContext context)
    {
        var instance = (ProvisionLinkDto)context.ObjectInstance;

        if (instance.AutoStart != null && !bool.TryParse(instance.AutoStart, out _))
        {
            return new ProvisionLinkValidationResult("AutoStart", instance.AutoStart!);
        }

        return ValidationResult.Success!;
    }

    public static ValidationResult? ValidateIncidentReports(string field, ValidationContext context)
    {
        var instance = (ProvisionLinkDto)context.ObjectInstance;

        // Same boolean rule as the other on-join and startup flags.
        if (instance.IncidentReports != null && !bool.TryParse(instance.IncidentReports, out _))
        {
            return new ProvisionLinkValidationResult("IncidentReports", instance.IncidentReports!);
        }

        return ValidationResult.Success!;
    }
}
