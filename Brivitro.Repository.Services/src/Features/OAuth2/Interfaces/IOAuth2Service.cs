/*
 * Declares an OAuth2 sign-in contract: get a login URL, authenticate with a code string, and read
 * the user's details.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.OAuth2.DTOs;

namespace Brivitro.Repository.Services.Features.OAuth2.Interfaces;

public interface IOAuth2Service
{
    Task<string> GetLoginUrlAsync(CancellationToken ct);

    Task<string> AuthenticateAsync(string code, CancellationToken ct);

    Task<OAuthUser> GetUserDetails();
}
