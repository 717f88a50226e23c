/*
 * Contract for user sessions from login to logout. Login and username-only authentication return a
 * LoginResultDto wrapped in Result. Token refresh and license-based lookups produce an
 * AuthenticationResultDTO instead.
 */
using Brivitro.Api.DTO;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO.Users;
using Brivitro.Repository.Services.Features.Configuration.Enums;
using System.Threading.Tasks;
using System.Threading;

namespace Brivitro.Api.Services.Interfaces;

public interface IUsersSessionsService
{
    Task<Result<LoginResultDto>> Login(string username, string password, LoginMethodEnum.Enum loginMethod, CancellationToken cancellationToken);
    Task<AuthenticationResultDTO> RefreshToken(string token, string refreshToken);
    bool CheckTokens(string token, string refreshToken);
    void Logout();
    /// <summary>
    /// isSqlServerLoginMethod defaults to false, so callers must opt in explicitly.
    /// </summary>
    Task<Result<LoginResultDto>> AuthenticateUserAsync(string username, bool isSqlServerLoginMethod = false);
    string GetApiClientToken();
    Task<Result<AuthenticationResultDTO>> GetAuthenticationResult(string username, Licenses license);
}
