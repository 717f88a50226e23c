/*
 * Converts between configuration rows and the boolean or DTO values the settings code works with.
 * Rows are built through CreateConfiguration, and the MapTo methods read them, comparing values
 * against ENABLED case-sensitively. The two nullable readers share a fallback: when no row in the
 * set is flagged as default, stored values are ignored and fixed defaults are returned instead.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Configuration.Tools
{
    public static class ConfigurationHelper
    {
        public const string ENABLED = "ENABLED";
        public const string DISABLED = "DISABLED";
        public const string TRUE = "TRUE";

        public static EntityFrameworkModel.Models.Configuration CreateConfiguration(string key, PostAuthenticationPropertiesDTO postAuthenticationPropertiesDTO)
        {
            // A null DTO yields DISABLED with a null default flag, which the overload below stores
            // as IsDefault false.
            var value = postAuthenticationPropertiesDTO?.IsOptionEnabled == true ? ENABLED : DISABLED;
            return CreateConfiguration(key, value, postAuthenticationPropertiesDTO?.IsOptionDefault);
        }

        public static EntityFrameworkModel.Models.Configuration CreateConfiguration(string key, string value, bool? isDefaultOption = false)
        {
            // An empty value produces a row with only the key, so its value stays null and the
            // default flag is not applied.
            if (string.IsNullOrEmpty(value))
            {
                return new EntityFrameworkModel.Models.Configuration() { Key = key };
            }

            return new EntityFrameworkModel.Models.Configuration() { Key = key, Value = value, IsDefault = isDefaultOption ?? false };
        }

        public static bool? MapToNullableBoolean(EntityFrameworkModel.Models.Configuration configuration, bool defaultVal = true,
        IEnumerable<EntityFrameworkModel.Models.Configuration> configurations = null, string key = null)
        {
            if (configurations == null || !configurations.Any()
                    || !configurations.Any(c => c.IsDefault.Equals(true)))
            {
                List<string> authorizationCodeKeys = new List<string>
                {
                    "AUTHENTICATION_CODE"
                };
                // Example: with no default-flagged row, key AUTHENTICATION_CODE gives false, and
                // any other key, including null, gives defaultVal.
                return authorizationCodeKeys.Contains(key) ? false : defaultVal;
            }

            // Null when the row or its value is missing; otherwise true only for exactly ENABLED.
            return configuration?.Value?.Equals(ENABLED);
        }

        public static bool MapToBoolean(IEnumerable<EntityFrameworkModel.Models.Configuration> configurations, string key, bool defaultVal = true)
        {
            // The first row whose key matches exactly wins, and configurations must not be null.
            return MapToBoolean(configurations.FirstOrDefault(x => x.Key.Equals(key)), defaultVal);
        }

        public static bool MapToBoolean(EntityFrameworkModel.Models.Configuration configuration, bool defaultVal = true)
        {
            if (configuration != null && !String.IsNullOrWhiteSpace(configuration.Value))
            {
                return configuration.Value.Equals(ENABLED);
            }

            return defaultVal;
        }

        public static bool? MapToNullableDefaultOptionBoolean(IEnumerable<EntityFrameworkModel.Models.Configuration> configurations, EntityFrameworkModel.Models.Configuration configuration, string key)
        {
            if (configurations == null || !configurations.Any()
                || !configurations.Any(c => c.IsDefault.Equals(true)))
            {
                // Without any default-flagged row, SQL login is reported as the default and every
                // other key as not default.
                return key == "AUTHENTICATION_SQL";
            }

            return configuration?.IsDefault;
        }
    }
}
