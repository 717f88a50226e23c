/*
 * Adds OAuth2 login method settings for Azure AD and Google to the base authentication settings.
 */
using Brivitro.Repository.Services.DTO;

namespace Brivitro.Repository.Services.Features.Configuration.DTO.Authentication {
    public class DetailedAuthenticationDTO : BaseAuthenticationDTO {
        public OAuth2LoginMethodDTO AzureAD { get; set; }
        public OAuth2LoginMethodDTO Google { get; set; }
    }
}
