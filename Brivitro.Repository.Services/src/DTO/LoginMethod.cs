/*
 * Describes a login method with nullable Value and IsDefault flags; the OAuth2 subclass adds
 * client id, client secret and tenant id strings.
 */
using Brivitro.Repository.Services.Features.Configuration.Enums;

namespace Brivitro.Repository.Services.DTO;
public class LoginMethodDTO
{
    public bool? Value { get; set; }
    public string DisplayName { get; set; }
    public LoginMethodEnum.Enum LoginMethod { get; set; }
    public bool? IsDefault {get; set;}
}
public class OAuth2LoginMethodDTO : LoginMethodDTO
{
    public string ClientId { get; set; }
    public string ClientSecret { get; set; }
    public string TenantId { get; set; }
}
