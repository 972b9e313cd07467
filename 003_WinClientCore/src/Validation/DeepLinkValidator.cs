/*
 * Holds the per-field checks that the CustomValidation attributes on DeepLinkDto call during
 * Validate. Each method ignores its field argument and reads the property from
 * context.ObjectInstance instead. A null, empty or whitespace value always counts as valid. A
 * method returns null on success, or a DeepLinkValidationResult naming the field and its value.
 * Nothing here converts values; the converters parse them later.
 */
using System.ComponentModel.DataAnnotations;
using WinClient.Core.DTOs;
using WinClient.Core.Extensions;
using WinClient.Presentation.ViewModels.Widgets;

namespace WinClient.Core.Validation
{
    public sealed class DeepLinkValidator
    {
        /// <summary>
        /// Accepts 4 to 20 characters, each a digit or '#', so "1234#" passes while "123" and
        /// "12a4" fail. char.IsDigit also admits non-ASCII Unicode digits.
        /// </summary>
        public static ValidationResult? ValidatePin(string field, ValidationContext context)
        {
            var instance = (DeepLinkDto)context.ObjectInstance;
            if (!instance.Pin.IsNullOrEmptyOrWhiteSpace())
            {
                var length = instance.Pin!.Length;
                if (!(length > 3 && length < 21 && instance.Pin.All(c => char.IsDigit(c) || c.Equals('#'))))
                {
                    return new DeepLinkValidationResult(nameof(DeepLinkDto.Pin), instance.Pin);
                }
            }

            return null;
        }

        /// <summary>
        /// Only the length is checked: up to 253 characters pass, whatever their content.
        /// </summary>
        public static ValidationResult? ValidateDisplayName(string field, ValidationContext context)
        {
            const int DisplayNameMaxLength = 253;

            var instance = (DeepLinkDto)context.ObjectInstance;
            if (!instance.DisplayName.IsNullOrEmptyOrWhiteSpace() && instance.DisplayName!.Length > DisplayNameMaxLength)
            {
                return new DeepLinkValidationResult(nameof(DeepLinkDto.DisplayName), instance.DisplayName);
            }

            return null;
        }

        /// <summary>
        /// The value must parse as a uint and lie between 256 and 6144 inclusive, so "512" passes
        /// while "128", "-1" and "7000" fail. TryParse here uses the current culture, while the
        /// converter parses with invariant culture.
        /// </summary>
        public static ValidationResult? ValidateBandwidth(string field, ValidationContext context)
        {
            const uint BandwidthMinimumAllowed = 256U;
            const uint BandwidthMaximumAllowed = 6144U;

            var instance = (DeepLinkDto)context.ObjectInstance;
            if (!instance.Bandwidth.IsNullOrEmptyOrWhiteSpace())
            {
                if (!(uint.TryParse(instance.Bandwidth, out uint result) && result >= BandwidthMinimumAllowed && result <= BandwidthMaximumAllowed))
                {
                    return new DeepLinkValidationResult(nameof(DeepLinkDto.Bandwidth), instance.Bandwidth!);
                }
            }

            return null;
        }

        /// <summary>
        /// Role is compared case-insensitively through ToUpperInvariant, so "Host" and "guest" both
        /// pass, and the result keeps the original text.
        /// </summary>
        public static ValidationResult? ValidateRole(string field, ValidationContext context)
        {
            var instance = (DeepLinkDto)context.ObjectInstance;
            if (!instance.Role.IsNullOrEmptyOrWhiteSpace())
            {
                var role = instance.Role!.ToUpperInvariant();
                if (!role.Equals("GUEST") && !role.Equals("HOST"))
                {
                    return new DeepLinkValidationResult(nameof(DeepLinkDto.Role), instance.Role);
                }
            }

            return null;
        }

        /// <summary>
        /// Anything bool.TryParse accepts passes, including "True" or " false ", while "1" and
        /// "yes" fail.
        /// </summary>
        public static ValidationResult? ValidateMicrophoneMuted(string field, ValidationContext context)
        {
            var instance = (DeepLinkDto)context.ObjectInstance;
            if (!instance.MicrophoneMuted.IsNullOrEmptyOrWhiteSpace() && !bool.TryParse(instance.MicrophoneMuted, out _))
            {
                return new DeepLinkValidationResult(nameof(DeepLinkDto.MicrophoneMuted), instance.MicrophoneMuted!);
            }

            return null;
        }

        /// <summary>
        /// Same rule as ValidateMicrophoneMuted, applied to CameraMuted.
        /// </summary>
        public static ValidationResult? ValidateCameraMuted(string field, ValidationContext context)
        {
            var instance = (DeepLinkDto)context.ObjectInstance;
            if (!instance.CameraMuted.IsNullOrEmptyOrWhiteSpace() && !bool.TryParse(instance.CameraMuted, out _))
            {
                return new DeepLinkValidationResult(nameof(DeepLinkDto.CameraMuted), instance.CameraMuted!);
            }

            return null;
        }

        /// <summary>
        /// A length limit only, 253 characters, as for DisplayName.
        /// </summary>
        public static ValidationResult? ValidateCallTag(string field, ValidationContext context)
        {
            const int CallTagMaxLength = 253;

            var instance = (DeepLinkDto)context.ObjectInstance;
            if (!instance.CallTag.IsNullOrEmptyOrWhiteSpace() && instance.CallTag!.Length > CallTagMaxLength)
            {
                return new DeepLinkValidationResult(nameof(DeepLinkDto.CallTag), instance.CallTag);
            }

            return null;
        }
    }
}
