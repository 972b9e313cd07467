/*
 * Represents a meeting-join link whose fields are all kept as raw strings. A string becomes an
 * instance through the AutoMapper converter registered in Mapping. Validate then checks it, with
 * each property's CustomValidation naming a static method on MeetingLinkValidator. The result is
 * either mapped on to a ConferenceDto or written back out as a link by ToString.
 */
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using WinClient.Core.Contracts;
using WinClient.Core.Extensions;
using WinClient.Core.Validation;
using WinClient.Domain.Constants;

namespace WinClient.Core.DTOs;

/// <summary>
/// This is the format used when a meeting is joined via URI with a custom URN scheme, like:
/// quabelix://meet.alias@meetings.example?pin=1234&name=WinClient&role=participant&muteMicrophone=true&muteCamera=true&bandwidth=9500&callTag=Tag
/// </summary>
public class MeetingLinkDto : IMapFrom<string>
{
    [CustomValidation(typeof(MeetingLinkValidator), "ValidateAlias")]
    public string? Alias { get; set; }

    [CustomValidation(typeof(MeetingLinkValidator), "ValidatePin")]
    public string? Pin { get; set; }

    [CustomValidation(typeof(MeetingLinkValidator), "ValidateDisplayName")]
    public string? DisplayName { get; set; }

    [CustomValidation(typeof(MeetingLinkValidator), "ValidateRole")]
    public string? Role { get; set; }

    [CustomValidation(typeof(MeetingLinkValidator), "ValidateMicrophoneMuted")]
    public string? MicrophoneMuted { get; set; }

    [CustomValidation(typeof(MeetingLinkValidator), "ValidateCameraMuted")]
    public string? CameraMuted { get; set; }

    [CustomValidation(typeof(MeetingLinkValidator), "ValidateBandwidth")]
    public string? Bandwidth { get; set; }

    [CustomValidation(typeof(MeetingLinkValidator), "ValidateCallTag")]
    public string? CallTag { get; set; }

    /// <summary>
    /// Needs a MeetingLinkDto to ConferenceDto map in the mapper's configuration, and AutoMapper
    /// throws at this call if there is none.
    /// </summary>
    public ConferenceDto ToConferenceDto(IMapper mapper)
    {
        return mapper.Map<ConferenceDto>(this);
    }

    /// <summary>
    /// Converts meeting link to <see cref="MeetingLinkDto"/>
    /// </summary>
    /// <param name="profile"></param>
    public void Mapping(Profile profile)
    {
        profile.CreateMap<string, MeetingLinkDto>().ConvertUsing<Mappings.Converters.StringToMeetingLinkDtoConverter>();
    }

    /// <summary>
    /// Runs every attribute on every property and collects all failures in results rather than
    /// stopping at the first one. Returns true only when that list stays empty. No service provider
    /// is passed, so the validators get none from the context.
    /// </summary>
    public bool Validate(out IList<ValidationResult> results)
    {
        var context = new ValidationContext(this, serviceProvider: null, items: null);
        results = new List<ValidationResult>();
        return Validator.TryValidateObject(this, context, results, validateAllProperties: true);
    }

    /// <summary>
    /// Returns a normalized meeting link.
    /// </summary>
    public override string ToString()
    {
        return $"{Protocols.Quabelix}://{Alias}{Pin?.Transform(x => $"?pin={x}")}{DisplayName?.Transform(x => $"&name={x}")}{Role?.Transform(x => $"&role={x}")}{MicrophoneMuted?.Transform(x => $"&muteMicrophone={x}")}{CameraMuted?.Transform(x => $"&muteCamera={x}")}{Bandwidth?.Transform(x => $"&bandwidth={x}")}{CallTag?.Transform(x => $"&callTag={x}")}";
    }
}
