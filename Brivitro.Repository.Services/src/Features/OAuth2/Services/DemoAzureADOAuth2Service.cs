using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries.AzureAD;
using Brivitro.Repository.Services.Features.OAuth2.DTOs;
using Brivitro.Repository.Services.Services;

namespace Brivitro.Repository.Services.Features.OAuth2.Services;

/// <summary>
/// Variant of the Azure AD sign-in that also asks for the profile scope and returns the given and
/// family names read after authentication.
/// </summary>
public class DemoAzureADOAuth2Service : AzureADOAuth2Service, IAzureADOAuth2Service
{
    public DemoAzureADOAuth2Service(IAzureADSettingsQueryService azureADSettingsQuery, IOAuth2UrlService oAuth2UrlService)
        : base(azureADSettingsQuery, oAuth2UrlService)
    {
    }

    /// <summary>
    /// Hides the base method like the Google demo variant; userInfo is set only by AuthenticateAsync.
    /// </summary>
    public new Task<OAuthUser> GetUserDetails()
    {
        return Task.FromResult(new OAuthUser { GivenName = (string)userInfo["givenName"], Surname = (string)userInfo["surname"] });
    }

    protected override string[] GetScopes()
    {
        return new[] { "openid", "email", "profile", "User.Read" };
    }
}
