/*
 * Extends the base authentication settings with one login-method entry each for Azure AD and
 * Google.
 */
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Configuration.DTO.Authentication;

namespace Brivitro.Repository.Services.Features.Configuration.DTO
{
    public class AuthenticationDTO : BaseAuthenticationDTO
    {
        public LoginMethodDTO AzureAD { get; set; }
        public LoginMethodDTO Google { get; set; }
    }
}
