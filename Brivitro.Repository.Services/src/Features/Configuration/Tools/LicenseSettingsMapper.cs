/*
 * Maps offline license files and license credentials to configuration rows, and supplies the
 * filter that selects the three license keys from storage.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Brivitro.AccountLicense.Models;
using Brivitro.AccountLicense.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Newtonsoft.Json;

namespace Brivitro.Repository.Services.Features.Configuration.Tools
{
    public static class LicenseSettingsMapper
    {
        /// <summary>
        /// This is an expression-bodied property, so each read builds a new expression. It covers
        /// the keys written by both MapToModel overloads.
        /// </summary>
        public static Expression<Func<EntityFrameworkModel.Models.Configuration, bool>> LicenseSettingsFilter =>
                config => config.Key.Equals("OFFLINE_LICENSE")
                      || config.Key.Equals("OFFLINE_LICENSE_NAME")
                      || config.Key.Equals("LICENSE_CREDENTIALS");

        /// <summary>
        /// Produces the two offline-license rows. The license text is passed through
        /// Base64Reader.TakeBase64Content first, and an empty result gives a key-only row.
        /// </summary>
        public static IEnumerable<EntityFrameworkModel.Models.Configuration> MapToModel(LicenseSettingsDTO licenseSettingsDTO)
        {
            return new List<EntityFrameworkModel.Models.Configuration>()
            {
                ConfigurationHelper.CreateConfiguration("OFFLINE_LICENSE", Base64Reader.TakeBase64Content(licenseSettingsDTO.License)),
                ConfigurationHelper.CreateConfiguration("OFFLINE_LICENSE_NAME", licenseSettingsDTO.LicenseName),
            };
        }

        public static IEnumerable<EntityFrameworkModel.Models.Configuration> MapToModel(LicenseCredentialsDTO licenseCredentialsDTO)
        {
            var configurations = new List<EntityFrameworkModel.Models.Configuration>();

            // With neither a subscription token nor an account id, the empty value gives a
            // key-only row with no value. If either one is set, the whole DTO is stored as JSON;
            // for example, an empty token with account id 5 is still serialized.
            if (string.IsNullOrEmpty(licenseCredentialsDTO.SubscriptionToken) && !licenseCredentialsDTO.AccountId.HasValue)
            {
                configurations.Add(ConfigurationHelper.CreateConfiguration("LICENSE_CREDENTIALS", string.Empty));
            }
            else
            {
                configurations.Add(ConfigurationHelper.CreateConfiguration("LICENSE_CREDENTIALS", JsonConvert.SerializeObject(licenseCredentialsDTO)));
            }

            return configurations;
        }
    }
}
