using Brivitro.Repository.Services.Features.OAuth2.Interfaces;

namespace Brivitro.Repository.Services.Features.OAuth2.Services;

/// <summary>
/// IOAuth2Service for Azure AD sign-in, so the factory and the host can ask for it by provider.
/// </summary>
public interface IAzureADOAuth2Service : IOAuth2Service
{
}
