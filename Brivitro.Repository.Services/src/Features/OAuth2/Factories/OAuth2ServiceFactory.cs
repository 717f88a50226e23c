/*
 * Returns one of two injected OAuth2 provider services, chosen by type. The same injected
 * instances come back on every call, so any state they keep, such as the Google service's user
 * info, is shared by everyone using them.
 */
using Brivitro.Repository.Services.Features.OAuth2.Enums;
using Brivitro.Repository.Services.Features.OAuth2.Interfaces;
using Brivitro.Repository.Services.Features.OAuth2.Services;

namespace Brivitro.Repository.Services.Features.OAuth2.Factories;

public class OAuth2ServiceFactory : IOAuth2ServiceFactory
{
    private readonly IAzureADOAuth2Service azureAdService;
    private readonly IGoogleOAuth2Service googleOAuth2Service;

    public OAuth2ServiceFactory(IAzureADOAuth2Service azureAdService, IGoogleOAuth2Service googleOAuth2Service)
    {
        this.azureAdService = azureAdService;
        this.googleOAuth2Service = googleOAuth2Service;
    }

    /// <summary>
    /// Any type other than AzureAD or Google throws ArgumentException.
    /// </summary>
    public IOAuth2Service Create(OAuth2Types type)
    {
        return type switch
        {
            OAuth2Types.AzureAD => azureAdService,
            OAuth2Types.Google => googleOAuth2Service,
            _ => throw new ArgumentException("Invalid auth service type."),
        };
    }
}
