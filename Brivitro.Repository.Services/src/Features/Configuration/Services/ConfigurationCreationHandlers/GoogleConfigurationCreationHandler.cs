/*
 * Maps the posted Google section onto an OAuth2Configuration, serializes it to JSON with
 * Newtonsoft.Json, and returns the text as the value of a configuration record. Unlike the Azure
 * AD handler, it stores no tenant, only the client id, the secret and the enabled flag.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Extenders.Models.OAuth2.Configurations;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Newtonsoft.Json;
using RepositoryEntityFrameworkModelConfiguration = Brivitro.Repository.EntityFrameworkModel.Models.Configuration;

namespace Brivitro.Repository.Services.Features.Configuration.Services.ConfigurationCreationHandlers
{
    /// <summary>
    /// Stores the Google client settings as JSON under the key "AUTHENTICATION_GOOGLE".
    /// </summary>
    public class GoogleConfigurationCreationHandler : IAuthorizationConfigurationCreationHandler
    {
        public RepositoryEntityFrameworkModelConfiguration CreateConfiguration(PostAuthenticationDTO authenticationDTO)
        {
            // Google is dereferenced without a check, so the posted DTO must include it.
            var google = authenticationDTO.Google;

            // A null IsOptionEnabled is written as false in the JSON. For example, a request that
            // omits it yields an option stored as disabled.
            var model = new OAuth2Configuration()
            {
                ClientId = google.ClientId,
                ClientSecret = google.ClientSecret,
                IsEnabled = google.IsOptionEnabled.GetValueOrDefault()
            };

            var value = JsonConvert.SerializeObject(model);

            // The default flag goes on the record, not in the JSON, and null again maps to false.
            return new RepositoryEntityFrameworkModelConfiguration
            {
                Key = "AUTHENTICATION_GOOGLE",
                Value = value,
                IsDefault = google.IsOptionDefault.GetValueOrDefault()
            };
        }
    }
}
