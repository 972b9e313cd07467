/*
 * Holds provisioning settings read from a provision URL, all as raw strings. A string becomes an
 * instance through the converter registered in Mapping, and Validate then applies the per-property
 * checks and the class-level ProvisionLinkValidator check. The link's alias can be compared with
 * another alias, both for look-alike characters and for character-level differences. ToString
 * rebuilds a normalized link, and GetUnmappedKeysInUrl reports query keys in the source URL that
 * no property takes.
 */
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using WinClient.Core.Contracts;
using WinClient.Core.Extensions;
using WinClient.Core.Mappings.Converters;
using WinClient.Core.Validation;
using WinClient.Infrastructure.Services;
using WinClient.Domain.Constants;

namespace WinClient.Core.DTOs;

/// <summary>
/// Settings that can be provisioned from a single URL via the quabelix-provision:// scheme.
/// </summary>
[CustomValidation(typeof(ProvisionLinkValidator), "ValidateProvisionLinkDto")]
public class ProvisionLinkDto : IMapFrom<string>
{
    [CustomValidation(typeof(ProvisionLinkValidator), "ValidateAlias")]
    public string? Alias { get; set; }

    [CustomValidation(typeof(ProvisionLinkValidator), "ValidateVideoQuality")]
    public string? VideoQuality { get; set; }

    [CustomValidation(typeof(ProvisionLinkValidator), "ValidateDefaultJoin")]
    public string? DefaultJoin { get; set; }

    [CustomValidation(typeof(ProvisionLinkValidator), "ValidateMuteCameraOnJoin")]
    public string? MuteCameraOnJoin { get; set; }

    [CustomValidation(typeof(ProvisionLinkValidator), "ValidateMuteMicrophoneOnJoin")]
    public string? MuteMicrophoneOnJoin { get; set; }

    [CustomValidation(typeof(ProvisionLinkValidator), "ValidateOpenSharedContent")]
    public string? OpenSharedContent { get; set; }

    [CustomValidation(typeof(ProvisionLinkValidator), "ValidateAutoStart")]
    public string? AutoStart { get; set; }

    [CustomValidation(typeof(ProvisionLinkValidator), "ValidateIncidentReports")]
    public string? IncidentReports { get; set; }

    public void Mapping(Profile profile)
    {
        profile.CreateMap<string, ProvisionLinkDto>().ConvertUsing<StringToProvisionLinkDtoConverter>();
    }

    /// <summary>
    /// Property attributes run first. The class-level ValidateProvisionLinkDto check runs only when
    /// every property passes, so a property failure hides any whole-object failure in results.
    /// </summary>
    public bool Validate(out IList<ValidationResult> results)
    {
        var context = new ValidationContext(this, serviceProvider: null, items: null);
        results = new List<ValidationResult>();
        return Validator.TryValidateObject(this, context, results, validateAllProperties: true);
    }

    /// <summary>
    /// Passes the given alias and this link's Alias to HomoglyphDetector. When the link has no
    /// Alias, the result is an empty array and no detector is created.
    /// </summary>
    public IList<HomoglyphAttackDto> DetectHomoglyphsFor(string alias)
    {
        return Alias is not null ? new HomoglyphDetector().FindAttacks(alias, Alias) : Array.Empty<HomoglyphAttackDto>();
    }

    /// <summary>
    /// Compares this link's Alias with the given alias through CompareWith, and returns an empty
    /// array when the link has no Alias.
    /// </summary>
    public IList<StringDiffDto> DetectDifferencesFor(string alias)
    {
        return Alias is not null ? Alias.CompareWith(alias) : Array.Empty<StringDiffDto>();
    }

    /// <summary>
    /// Returns a normalized provision link.
    /// </summary>
    public override string ToString()
    {
        // Null, empty and blank values are skipped, the first present value gets "?" and the rest
        // "&". Values are escaped, and AutoStart is written as lowercase "autostart".
        var query = string.Join("&", new[]
            {
                ("alias", Alias), ("videoQuality", VideoQuality), ("defaultJoin", DefaultJoin),
                ("muteCameraOnJoin", MuteCameraOnJoin), ("muteMicrophoneOnJoin", MuteMicrophoneOnJoin),
                ("openSharedContent", OpenSharedContent), ("autostart", AutoStart), ("incidentReports", IncidentReports)
            }
            .Where(p => !p.Item2.IsNullOrEmptyOrWhiteSpace())
            .Select(p => $"{p.Item1}={Uri.EscapeDataString(p.Item2!)}"));
        // With no values at all, the result is just the scheme followed by ://settings, with no
        // question mark.
        return $"{Protocols.QuabelixProvision}://settings{(query.Length > 0 ? "?" + query : string.Empty)}";
    }

    /// <summary>
    /// Returns query keys in the URL that <see cref="ProvisionLinkDto"/> does not map to a property.
    /// </summary>
    public string[] GetUnmappedKeysInUrl(string input)
    {
        // new Uri throws UriFormatException for input that is not an absolute URI.
        var query = System.Web.HttpUtility.ParseQueryString(new Uri(input).Query);
        var dataParameter = query["data"];
        // When a data parameter is present, its Base64-decoded text replaces the whole query, so
        // the outer keys, data included, are no longer checked.
        if (dataParameter is not null)
        {
            query = System.Web.HttpUtility.ParseQueryString(dataParameter.DecodeFromBase64());
        }

        // Matching ignores case, so the lowercase autostart key that ToString writes still counts
        // as mapped to AutoStart.
        var dtoPropertiesHash = typeof(ProvisionLinkDto)
            .GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
            .Select(p => p.Name)
            .ToHashSet(StringComparer.OrdinalIgnoreCase);

        // Null keys are dropped. For example, ?alias=a&color=red yields an array holding only
        // color.
        return (query.AllKeys ?? Array.Empty<string>())
            .Where(k => k is not null && !dtoPropertiesHash.Contains(k))
            .Select(k => k!)
            .ToArray();
    }
}
