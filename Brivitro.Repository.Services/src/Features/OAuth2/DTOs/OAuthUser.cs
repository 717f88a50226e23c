/*
 * Carries a user's given name and surname from an OAuth2 sign-in.
 */
namespace Brivitro.Repository.Services.Features.OAuth2.DTOs;

public class OAuthUser
{
    public string GivenName { get; set; } = null!;
    public string Surname { get; set; } = null!;
}
