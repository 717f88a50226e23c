/*
 * Maps the posted Azure AD section onto an OAuth2AzureADConfiguration, serializes it with
 * Newtonsoft.Json, and wraps the text in a configuration record. The default flag is set on the
 * record itself rather than inside the JSON.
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
    /// Stores the Azure AD client and tenant settings as JSON under the key
    /// "AUTHENTICATION_AZURE_AD".
    /// </summary>
    public class AzureADConfigurationCreationHandler : IAuthorizationConfigurationCreationHandler
    {
        public RepositoryEntityFrameworkModelConfiguration CreateConfiguration(PostAuthenticationDTO authenticationDTO)
        {
            // AzureAD is dereferenced without a check, so the posted DTO must include it.
            var azureAD = authenticationDTO.AzureAD;

            // A null IsOptionEnabled becomes false through GetValueOrDefault, so a request that
            // leaves the flag unset stores a disabled option.
            var model = new OAuth2AzureADConfiguration()
            {
                ClientId = azureAD.ClientId,
                ClientSecret = azureAD.ClientSecret,
                TenantId = azureAD.TenantId,
                IsEnabled = azureAD.IsOptionEnabled.GetValueOrDefault()
            };

            var value = JsonConvert.SerializeObject(model);

            // IsOptionDefault stays outside the serialized model. A null value falls to false
            // here, so the record is the default only when the request sends true.
            return new RepositoryEntityFrameworkModelConfiguration
            {
                Key = "AUTHENTICATION_AZURE_AD",
                Value = value,
                IsDefault = azureAD.IsOptionDefault.GetValueOrDefault()
            };
        }
    }
}
