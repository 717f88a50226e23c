/*
 * Carries a requested change to authentication settings: enable and default flags for each login
 * method, OAuth2 configurations for Google and Azure AD, and a nullable flag for SSO redirection.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO.Authentication.OAuth2;

namespace Brivitro.Repository.Services.Features.Configuration.DTO
{
    public class PostAuthenticationDTO
    {
        public PostAuthenticationPropertiesDTO AD { get; set; }
        public PostAuthenticationPropertiesDTO SSO { get; set; }
        public PostAuthenticationPropertiesDTO SQL { get; set; }
        public PostAuthenticationPropertiesDTO Windows { get; set; }
        public OAuth2ConfigurationDTO Google { get; set; }
        public OAuth2AzureADConfiguration AzureAD { get; set; }
        public PostAuthenticationPropertiesDTO Code { get; set; }
        /// <summary>
        /// Null is copied as is into IsOptionEnabled of the stored redirect-SSO configuration.
        /// </summary>
        public bool? RedirectSSO { get; set; }
    }
}
