/*
 * Carries a single sign-on Method and Token that the converter registered in Mapping parses from a
 * string. Validate reports whether both are present and whether Method passes
 * SsoTokenValidator.ValidateMethod, collecting every failure.
 */
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using WinClient.Core.Contracts;
using WinClient.Core.Validation;

namespace WinClient.Core.DTOs;

public class SsoTokenDto : IMapFrom<string>
{
    [Required]
    [CustomValidation(typeof(SsoTokenValidator), "ValidateMethod")]
    public string? Method { get; set; }

    [Required]
    public string? Token { get; set; }

    public void Mapping(Profile profile)
    {
        profile.CreateMap<string, SsoTokenDto>().ConvertUsing<Mappings.Converters.StringToSsoTokenDtoConverter>();
    }

    public bool Validate(out IList<ValidationResult> results)
    {
        var context = new ValidationContext(this, serviceProvider: null, items: null);
        results = new List<ValidationResult>();
        return Validator.TryValidateObject(this, context, results, validateAllProperties: true);
    }
}
