/*
 * Holds the raw, unparsed string fields of a deep link and moves them through three steps. A link
 * string becomes a DeepLinkDto through the AutoMapper map registered in Mapping. Validate then
 * runs the attribute checks, each backed by a DeepLinkValidator method. ToConferenceDto maps the
 * instance on to a ConferenceDto, and ToString rebuilds link text from the fields.
 */
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using WinClient.Core.Contracts;
using WinClient.Core.Extensions;
using WinClient.Core.Mappings.Converters;
using WinClient.Core.Validation;
using WinClient.Domain.Constants;

namespace WinClient.Core.DTOs
{
    public class DeepLinkDto : IMapFrom<string>
    {
        [Required]
        public string Alias { get; set; } = null!;

        [CustomValidation(typeof(DeepLinkValidator), nameof(DeepLinkValidator.ValidatePin))]
        public string? Pin { get; set; }

        [CustomValidation(typeof(DeepLinkValidator), nameof(DeepLinkValidator.ValidateDisplayName))]
        public string? DisplayName { get; set; }

        [CustomValidation(typeof(DeepLinkValidator), nameof(DeepLinkValidator.ValidateRole))]
        public string? Role { get; set; }

        [CustomValidation(typeof(DeepLinkValidator), nameof(DeepLinkValidator.ValidateMicrophoneMuted))]
        public string? MicrophoneMuted { get; set; }

        [CustomValidation(typeof(DeepLinkValidator), nameof(DeepLinkValidator.ValidateCameraMuted))]
        public string? CameraMuted { get; set; }

        [CustomValidation(typeof(DeepLinkValidator), nameof(DeepLinkValidator.ValidateBandwidth))]
        public string? Bandwidth { get; set; }

        [CustomValidation(typeof(DeepLinkValidator), nameof(DeepLinkValidator.ValidateCallTag))]
        public string? CallTag { get; set; }

        /// <summary>
        /// DeepLinkDtoToConferenceDtoConverter parses the mute and bandwidth strings with
        /// bool.Parse and uint.Parse, so calling Validate first keeps text those parses would
        /// reject out of this call.
        /// </summary>
        public ConferenceDto ToConferenceDto(IMapper mapper)
        {
            return mapper.Map<ConferenceDto>(this);
        }

        public void Mapping(Profile profile)
        {
            profile.CreateMap<string, DeepLinkDto>().ConvertUsing<StringToDeepLinkDtoConverter>();
        }

        /// <summary>
        /// validateAllProperties must be true, because with false TryValidateObject checks only
        /// Required and the CustomValidation attributes never run. The results list is created on
        /// every call, even when all checks pass.
        /// </summary>
        public bool Validate(out IList<ValidationResult>? results)
        {
            var context = new ValidationContext(this);
            results = new List<ValidationResult>();

            return Validator.TryValidateObject(
                instance: this,
                validationContext: context,
                validationResults: results,
                validateAllProperties: true
            );
        }

        /// <summary>
        /// Each non-null field adds one parameter, while a null field yields null through ?. and
        /// interpolates as nothing. For example, Alias "room", Pin "1234" and Role "host" give
        /// "&lt;scheme&gt;://room?pin=1234&amp;role=host". An empty string is not null, so it still
        /// emits a bare "&amp;name=".
        /// </summary>
        public override string ToString()
        {
            return $"{Protocols.Quabelix}://{Alias}"
                + $"{Pin?.Transform(x => $"?pin={x}")}"
                + $"{DisplayName?.Transform(x => $"&name={x}")}"
                + $"{Role?.Transform(x => $"&role={x}")}"
                + $"{MicrophoneMuted?.Transform(x => $"&muteMicrophone={x}")}"
                + $"{CameraMuted?.Transform(x => $"&muteCamera={x}")}"
                + $"{Bandwidth?.Transform(x => $"&bandwidth={x}")}"
                + $"{CallTag?.Transform(x => $"&callTag={x}")}";
        }
    }
}
