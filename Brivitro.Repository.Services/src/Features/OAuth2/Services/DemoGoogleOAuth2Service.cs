/*
 * A Google sign-in variant that also requests the profile scope, so the fetched user info includes
 * names, and returns those names as an OAuthUser. GetUserDetails hides the base method instead of
 * overriding it. The class re-implements IGoogleOAuth2Service, so calls through that interface
 * reach this version, while calls through a GoogleOAuth2Service reference get the empty base
 * result.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.OAuth2.DTOs;
using Brivitro.Repository.Services.Features.OAuth2.Interfaces;
using Brivitro.Repository.Services.Services;
using Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries.Google;
using Brivitro.SharedExceptions;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Http;
using Google.Apis.Oauth2.v2;
using Google.Apis.Oauth2.v2.Data;
using Google.Apis.Services;
using Newtonsoft.Json;
using Brivitro.Repository.EntityFrameworkModel.Models.Extenders.Models.OAuth2.Configurations;

namespace Brivitro.Repository.Services.Features.OAuth2.Services;

public class DemoGoogleOAuth2Service : GoogleOAuth2Service, IGoogleOAuth2Service
{
    public DemoGoogleOAuth2Service(IGoogleSettingsQueryService googleSettingsQuery, IOAuth2UrlService oAuth2UrlService)
        : base(googleSettingsQuery, oAuth2UrlService)
    {
    }

    /// <summary>
    /// Reads userInfo stored by AuthenticateAsync. It must run on the same instance after
    /// authentication, or userInfo is null and this throws NullReferenceException.
    /// </summary>
    public new Task<OAuthUser> GetUserDetails()
    {
        return Task.FromResult(new OAuthUser() { GivenName = userInfo.GivenName, Surname = userInfo.FamilyName });
    }

    /// <summary>
    /// The profile scope is what makes Google return given and family names. The email scope keeps
    /// AuthenticateAsync's return value populated.
    /// </summary>
    protected override string[] GetScopes()
    {
        return new[]
        {
            "https://www.googleapis.com/auth/userinfo.email",
            "https://www.googleapis.com/auth/userinfo.profile"
        };
    }
}
