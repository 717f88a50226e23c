using Brivitro.Repository.Services.Features.OAuth2.Interfaces;

namespace Brivitro.Repository.Services.Features.OAuth2.Services;

/// <summary>
/// IOAuth2Service for Google sign-in, so the factory and the host can ask for it by provider.
/// </summary>
public interface IGoogleOAuth2Service : IOAuth2Service
{
}
