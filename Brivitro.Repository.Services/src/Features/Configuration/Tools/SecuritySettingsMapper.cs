/*
 * Translates authentication configuration rows into login-method DTOs and turns a posted
 * authentication DTO back into rows. Reading looks up each method by key. Plain methods take their
 * enabled and default flags from ConfigurationHelper, which falls back to fixed defaults when no
 * row is flagged default. OAuth2 methods parse their row's value as OAuth2Configuration JSON.
 * Writing asks each injected creation handler in turn for one row.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Extenders.Models.OAuth2.Configurations;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.DTO.Authentication;
using Brivitro.Repository.Services.Features.Configuration.Enums;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Configuration.Tools
{
    public class SecuritySettingsMapper : ISecuritySettingsMapper
    {
        /// <summary>
        /// The enumeration order of these handlers sets the order of the rows MapToConfigurations
        /// returns.
        /// </summary>
        private readonly IEnumerable<IAuthorizationConfigurationCreationHandler> configurationCreationHandlers;

        public SecuritySettingsMapper(IEnumerable<IAuthorizationConfigurationCreationHandler> configurationCreationHandlers)
        {
            this.configurationCreationHandlers = configurationCreationHandlers;
        }

        /// <summary>
        /// Builds the same methods as the detailed mapping below. The only difference is that
        /// RedirectSSO falls back to false instead of true when no row is flagged default.
        /// </summary>
        public AuthenticationDTO MapToAuthenticationDTO(IEnumerable<EntityFrameworkModel.Models.Configuration> configurations)
        {
            return new AuthenticationDTO()
            {
                AD = CreateLoginMethodDTO(configurations, "AUTHENTICATION_AD"),
                SSO = CreateLoginMethodDTO(configurations, "AUTHENTICATION_SSO"),
                SQL = CreateLoginMethodDTO(configurations, "AUTHENTICATION_SQL"),
                Windows = CreateLoginMethodDTO(configurations, "AUTHENTICATION_WINDOWS"),
                Google = CreateOAuth2LoginMethodDTO(configurations, "AUTHENTICATION_GOOGLE"),
                AzureAD = CreateOAuth2LoginMethodDTO(configurations, "AUTHENTICATION_AZURE_AD"),
                Code = CreateLoginMethodDTO(configurations, "AUTHENTICATION_CODE"),

                RedirectSSO = GetBooleanValue(configurations, "AUTHENTICATION_REDIRECT_SSO", defaultIfNull: false)
            };
        }

        public DetailedAuthenticationDTO MapToDetailedAuthenticationDTO(IEnumerable<EntityFrameworkModel.Models.Configuration> configurations)
        {
            return new DetailedAuthenticationDTO()
            {
                AD = CreateLoginMethodDTO(configurations, "AUTHENTICATION_AD"),
                SSO = CreateLoginMethodDTO(configurations, "AUTHENTICATION_SSO"),
                SQL = CreateLoginMethodDTO(configurations, "AUTHENTICATION_SQL"),
                Windows = CreateLoginMethodDTO(configurations, "AUTHENTICATION_WINDOWS"),
                Google = CreateOAuth2LoginMethodDTO(configurations, "AUTHENTICATION_GOOGLE"),
                AzureAD = CreateOAuth2LoginMethodDTO(configurations, "AUTHENTICATION_AZURE_AD"),
                Code = CreateLoginMethodDTO(configurations, "AUTHENTICATION_CODE"),

                RedirectSSO = GetBooleanValue(configurations, "AUTHENTICATION_REDIRECT_SSO")
            };
        }

        public IEnumerable<EntityFrameworkModel.Models.Configuration> MapToConfigurations(PostAuthenticationDTO authenticationDTO)
        {
            var configurations = new List<EntityFrameworkModel.Models.Configuration>();

            // One row per handler, in handler order, with no merging of duplicate keys; with no
            // handlers the result is empty.
            foreach (var handler in configurationCreationHandlers)
            {
                var configuration = handler.CreateConfiguration(authenticationDTO);
                configurations.Add(configuration);
            }

            return configurations;
        }

        public LoginMethodDTO CreateLoginMethodDTO(
            IEnumerable<EntityFrameworkModel.Models.Configuration> configurations,
            string key)
        {
            string displayName = AuthenticationConfigurationKeys.GetDisplayName(key);
            var configuration = configurations?.FirstOrDefault(c => c.Key.Equals(key));

            // Example: if the set has an AD row with value ENABLED and a SQL row flagged default,
            // AD gets Value true and its own IsDefault. If no row is flagged default, AD gets
            // Value true, Code gets false, and only SQL gets IsDefault true, whatever the stored
            // values.
            return new LoginMethodDTO()
            {
                DisplayName = displayName,
                Value = ConfigurationHelper.MapToNullableBoolean(configuration, true, configurations, key),
                LoginMethod = LoginMethodEnum.CodeToEnum(key),
                IsDefault = ConfigurationHelper.MapToNullableDefaultOptionBoolean(configurations, configuration, key)
            };
        }

        public OAuth2LoginMethodDTO CreateOAuth2LoginMethodDTO(
            IEnumerable<EntityFrameworkModel.Models.Configuration> configurations,
            string key)
        {
            string displayName = AuthenticationConfigurationKeys.GetDisplayName(key);

            var configuration = GetConfigurationByKey(configurations, key);

            // Covers both a missing row and a row without a key. The method is then off, and
            // IsDefault, ClientId and the other fields stay unset.
            if (string.IsNullOrEmpty(configuration?.Key))
            {
                return new OAuth2LoginMethodDTO()
                {
                    DisplayName = displayName,
                    Value = false,
                    LoginMethod = LoginMethodEnum.CodeToEnum(key)
                };
            }

            // Assumes the stored value is OAuth2Configuration JSON. A null or empty value is
            // treated as no configuration, and the method is then reported as off.
            var oAuth2Configuration = string.IsNullOrEmpty(configuration.Value)
                ? null
                : JsonConvert.DeserializeObject<OAuth2Configuration>(configuration.Value);

            // Unlike plain methods, IsDefault is the row's own flag with no fallback, and the
            // client secret from the stored JSON is returned in the DTO.
            return new OAuth2LoginMethodDTO()
            {
                DisplayName = displayName,
                Value = oAuth2Configuration?.IsEnabled ?? false,
                LoginMethod = LoginMethodEnum.CodeToEnum(key),
                ClientId = oAuth2Configuration?.ClientId,
                ClientSecret = oAuth2Configuration?.ClientSecret,
                IsDefault = configuration?.IsDefault,
                TenantId = oAuth2Configuration?.TenantId
            };
        }

        /// <summary>
        /// Null-safe lookup: no set gives null; otherwise it returns the first row whose key
        /// matches exactly.
        /// </summary>
        private static EntityFrameworkModel.Models.Configuration GetConfigurationByKey(IEnumerable<EntityFrameworkModel.Models.Configuration> configurations, string key)
        {
            if (configurations == null)
            {
                return null;
            }
            return configurations.FirstOrDefault(c => c.Key.Equals(key));
        }

        /// <summary>
        /// No key is passed, so the code-login rule never applies. Example: if some row is flagged
        /// default but this key's row is missing, the helper returns null and the result is false;
        /// if no row is flagged default, the result is defaultIfNull.
        /// </summary>
        private static bool GetBooleanValue(IEnumerable<EntityFrameworkModel.Models.Configuration> configurations, string key, bool defaultIfNull = true)
        {
            var configuration = GetConfigurationByKey(configurations, key);
            var value = ConfigurationHelper.MapToNullableBoolean(configuration, defaultIfNull, configurations);
            
            if (!value.HasValue) {
                return false;
            }

            return value.Value;
        }
    }
}
