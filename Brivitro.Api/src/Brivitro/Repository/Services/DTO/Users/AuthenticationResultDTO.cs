/*
 * Pairs an access token with a refresh token as one authentication result.
 */
namespace Brivitro.Repository.Services.DTO.Users
{
    public class AuthenticationResultDTO
    {
        public string Token { get; set; }
        public string RefreshToken { get; set; }
    }
}
