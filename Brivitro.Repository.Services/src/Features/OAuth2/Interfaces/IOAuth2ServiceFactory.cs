/*
 * Declares creating an OAuth2 service for a given provider type.
 */
using Brivitro.Repository.Services.Features.OAuth2.Enums;

namespace Brivitro.Repository.Services.Features.OAuth2.Interfaces;

public interface IOAuth2ServiceFactory
{
    IOAuth2Service Create(OAuth2Types type);
}
