/*
 * Contract for authenticating with an OAuth2 code of a given provider type: Authenticate yields a
 * string, while InternalAuthenticate wraps an OAuthResponse in a Result.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.OAuth2.Enums;
using System.Threading.Tasks;
using System.Threading;
using Brivitro.Api.DTO;

namespace Brivitro.Api.Services.Interfaces
{
    public interface IOAuth2Authenticator
    {
        Task<string> Authenticate(string code, OAuth2Types type, CancellationToken cancellationToken);
        Task<Result<OAuthResponse>> InternalAuthenticate(string code, OAuth2Types type, CancellationToken cancellationToken);
    }
}
