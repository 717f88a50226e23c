/*
 * Holds a login method setting for AD, SSO, SQL, Windows and code login, plus a flag for SSO
 * redirection.
 */
using Brivitro.Repository.Services.DTO;

namespace Brivitro.Repository.Services.Features.Configuration.DTO.Authentication {
    public class BaseAuthenticationDTO {
        public LoginMethodDTO AD { get; set; }
        public LoginMethodDTO SSO { get; set; }
        public LoginMethodDTO SQL { get; set; }
        public LoginMethodDTO Windows { get; set; }
        public LoginMethodDTO Code { get; set; }
        public bool RedirectSSO { get; set; }
    }
}
