/*
 * OAuth2 client settings for one login method, with validation that depends on whether the option
 * is enabled.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Brivitro.Repository.Services.Features.Configuration.Enums;

namespace Brivitro.Repository.Services.Features.Configuration.DTO.Authentication.OAuth2 {
    public class OAuth2ConfigurationDTO : PostAuthenticationPropertiesDTO, IValidatableObject {
        public LoginMethodEnum.Enum LoginMethod { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext) {
            // The checks run only when IsOptionEnabled is true; null or false skips them. Because
            // each check yields separately, a missing ClientId and a missing ClientSecret are both
            // reported in one pass.
            if (IsOptionEnabled.HasValue && IsOptionEnabled.Value is true) {
                if (string.IsNullOrEmpty(ClientId))
                    yield return new ValidationResult("The ClientId field is required.", new[] { nameof(ClientId) });

                if (string.IsNullOrEmpty(ClientSecret))
                    yield return new ValidationResult("The ClientSecret field is required.", new[] { nameof(ClientSecret) });
            }
        }
    }
}
