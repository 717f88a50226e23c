/*
 * Adds the Azure AD tenant id to the shared OAuth2 configuration.
 */
namespace Brivitro.Repository.Services.Features.Configuration.DTO.Authentication.OAuth2 {
    public class OAuth2AzureADConfiguration : OAuth2ConfigurationDTO {
        public string TenantId { get; set; }
    }
}
