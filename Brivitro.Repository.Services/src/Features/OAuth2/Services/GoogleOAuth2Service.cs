/*
 * Runs Google's authorization-code sign-in. GetLoginUrlAsync checks the stored client settings and
 * builds the consent URL. AuthenticateAsync exchanges the returned code for a token, fetches the
 * user's info, stores it in userInfo and returns the email. The client ID and secret are read from
 * a JSON settings value on every call. Both steps use the same redirect URL, which the token
 * exchange requires to match. userInfo is instance state, so anything that reads it later must use
 * the instance that authenticated.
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

public class GoogleOAuth2Service : IGoogleOAuth2Service
{
    private readonly IGoogleSettingsQueryService googleSettingsQuery;
    private readonly IOAuth2UrlService oAuth2UrlService;

    /// <summary>
    /// Stays null until AuthenticateAsync succeeds on this instance.
    /// </summary>
    protected Userinfo userInfo;

    public GoogleOAuth2Service(IGoogleSettingsQueryService googleSettingsQuery, IOAuth2UrlService oAuth2UrlService)
    {
        this.googleSettingsQuery = googleSettingsQuery;
        this.oAuth2UrlService = oAuth2UrlService;
    }

    public async Task<string> GetLoginUrlAsync(CancellationToken ct)
    {
        // Validating first means a missing ID or secret surfaces as form errors, instead of a
        // consent URL with blank credentials.
        await ValidateConfigAsync(ct);

        var flow = new GoogleAuthorizationCodeFlow(new GoogleAuthorizationCodeFlow.Initializer
        {
            ClientSecrets = await GetClientSecretsAsync(ct),
            Scopes = GetScopes(),
        });

        var request = flow.CreateAuthorizationCodeRequest(GetGoogleRedirectUrl());

        return request.Build().AbsoluteUri;
    }

    /// <summary>
    /// No validation runs here. With empty settings, the exchange is attempted using blank client
    /// secrets.
    /// </summary>
    public async Task<string> AuthenticateAsync(string code, CancellationToken ct)
    {
        var flow = new GoogleAuthorizationCodeFlow(new GoogleAuthorizationCodeFlow.Initializer
        {
            ClientSecrets = await GetClientSecretsAsync(ct),
            Scopes = GetScopes(),
        });

        // "user" is a fixed key for the flow's token data. The redirect URL must equal the one
        // used when the login URL was built.
        var token = await flow.ExchangeCodeForTokenAsync("user", code, GetGoogleRedirectUrl(), CancellationToken.None);

        var credential = new UserCredential(flow, "user", token);

        var oauthService = new Oauth2Service(new BaseClientService.Initializer()
        {
            HttpClientInitializer = credential,
        });

        var info = await oauthService.Userinfo.Get().ExecuteAsync();

        userInfo = info;

        return userInfo.Email;
    }

    /// <summary>
    /// Always returns an OAuthUser with both names unset. The demo subclass supplies the real
    /// names.
    /// </summary>
    public Task<OAuthUser> GetUserDetails()
    {
        return Task.FromResult(new OAuthUser());
    }

    /// <summary>
    /// Virtual so a subclass can request more scopes. The email scope is what makes Userinfo.Email
    /// available.
    /// </summary>
    protected virtual string[] GetScopes()
    {
        return new[]
        {
            "https://www.googleapis.com/auth/userinfo.email"
        };
    }

    private string GetGoogleRedirectUrl()
    {
        return oAuth2UrlService.BuildDynamicUrl($"/api/oauth2/authenticate/google");
    }

    /// <summary>
    /// A missing setting or empty Value yields empty ClientSecrets, which ValidateConfigAsync
    /// reports as two field errors.
    /// </summary>
    private async Task<ClientSecrets> GetClientSecretsAsync(CancellationToken ct)
    {
        var configuration = await googleSettingsQuery.GetConfiguration(ct);

        if (string.IsNullOrEmpty(configuration?.Value))
        {
            return new ClientSecrets();
        }

        var oauthSecrets = JsonConvert.DeserializeObject<OAuth2Configuration>(configuration.Value);

        return new ClientSecrets
        {
            ClientId = oauthSecrets.ClientId,
            ClientSecret = oauthSecrets.ClientSecret,
        };
    }

    /// <summary>
    /// Collects both missing-field errors before throwing, so the form shows them together. Nothing
    /// is thrown when no error was added.
    /// </summary>
    private async Task ValidateConfigAsync(CancellationToken ct)
    {
        var secrets = await GetClientSecretsAsync(ct);

        var exceptions = new BrivitroFormErrorsException();
        if (string.IsNullOrEmpty(secrets.ClientId))
        {
            exceptions.Add("ClientId", "ClientId is required.");
        }
        if (string.IsNullOrEmpty(secrets.ClientSecret))
        {
            exceptions.Add("ClientSecret", "ClientSecret is required.");
        }

        if (exceptions.errors?.Any() == true)
        {
            throw exceptions;
        }
    }
}
