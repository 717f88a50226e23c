using Brivitro.Repository.EntityFrameworkModel.Models.Extenders.Models.OAuth2.Configurations;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries.AzureAD;
using Brivitro.Repository.Services.Features.OAuth2.DTOs;
using Brivitro.Repository.Services.Services;
using Brivitro.SharedExceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivitro.Repository.Services.Features.OAuth2.Services;

/// <summary>
/// Azure AD sign-in through the Microsoft identity platform's authorization code flow (v2.0
/// endpoints of the configured tenant), then the signed-in user read from Microsoft Graph.
/// Stateful like the Google service: the user read by AuthenticateAsync is kept on the instance.
/// </summary>
public class AzureADOAuth2Service : IAzureADOAuth2Service
{
    private const string AuthorityUrl = "https://login.microsoftonline.com/";
    private const string GraphMeUrl = "https://graph.microsoft.com/v1.0/me";
    private static readonly HttpClient httpClient = new HttpClient();

    private readonly IAzureADSettingsQueryService azureADSettingsQuery;
    private readonly IOAuth2UrlService oAuth2UrlService;

    protected JObject userInfo;

    public AzureADOAuth2Service(IAzureADSettingsQueryService azureADSettingsQuery, IOAuth2UrlService oAuth2UrlService)
    {
        this.azureADSettingsQuery = azureADSettingsQuery;
        this.oAuth2UrlService = oAuth2UrlService;
    }

    public async Task<string> GetLoginUrlAsync(CancellationToken ct)
    {
        var configuration = await GetValidConfigurationAsync(ct);

        var query = new Dictionary<string, string>
        {
            ["client_id"] = configuration.ClientId,
            ["response_type"] = "code",
            ["redirect_uri"] = GetRedirectUrl(),
            ["response_mode"] = "query",
            ["scope"] = string.Join(" ", GetScopes())
        };
        return $"{AuthorityUrl}{Uri.EscapeDataString(configuration.TenantId)}/oauth2/v2.0/authorize?"
            + string.Join("&", query.Select(x => $"{x.Key}={Uri.EscapeDataString(x.Value)}"));
    }

    /// <summary>
    /// Exchanges the authorization code for an access token, reads the user from Graph and returns
    /// the user's e-mail address (the principal name when no mail is set).
    /// </summary>
    public async Task<string> AuthenticateAsync(string code, CancellationToken ct)
    {
        var configuration = await GetValidConfigurationAsync(ct);

        using var tokenResponse = await httpClient.PostAsync(
            $"{AuthorityUrl}{Uri.EscapeDataString(configuration.TenantId)}/oauth2/v2.0/token",
            new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["client_id"] = configuration.ClientId,
                ["client_secret"] = configuration.ClientSecret,
                ["grant_type"] = "authorization_code",
                ["code"] = code,
                ["redirect_uri"] = GetRedirectUrl(),
                ["scope"] = string.Join(" ", GetScopes())
            }), ct);
        var token = JObject.Parse(await tokenResponse.Content.ReadAsStringAsync(ct));
        if (!tokenResponse.IsSuccessStatusCode || token["access_token"] == null)
        {
            throw new UnauthorizedAccessException("Azure AD refused the authorization code: " + (string)token["error_description"]);
        }

        using var request = new HttpRequestMessage(HttpMethod.Get, GraphMeUrl);
        request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", (string)token["access_token"]);
        using var meResponse = await httpClient.SendAsync(request, ct);
        meResponse.EnsureSuccessStatusCode();
        userInfo = JObject.Parse(await meResponse.Content.ReadAsStringAsync(ct));

        return (string)userInfo["mail"] ?? (string)userInfo["userPrincipalName"];
    }

    /// <summary>
    /// Returns an empty user; the names are given only by the demo variant.
    /// </summary>
    public Task<OAuthUser> GetUserDetails()
    {
        return Task.FromResult(new OAuthUser());
    }

    protected virtual string[] GetScopes()
    {
        return new[] { "openid", "email", "User.Read" };
    }

    private string GetRedirectUrl()
    {
        return oAuth2UrlService.BuildDynamicUrl("/api/oauth2/authenticate/azureAD");
    }

    /// <summary>
    /// Collects every missing value before throwing, so the caller sees all of them at once.
    /// </summary>
    private async Task<OAuth2Configuration> GetValidConfigurationAsync(CancellationToken ct)
    {
        var stored = await azureADSettingsQuery.GetConfiguration(ct);
        var configuration = string.IsNullOrEmpty(stored?.Value)
            ? new OAuth2Configuration()
            : JsonConvert.DeserializeObject<OAuth2Configuration>(stored.Value) ?? new OAuth2Configuration();

        var exceptions = new BrivitroFormErrorsException();
        if (string.IsNullOrEmpty(configuration.ClientId))
        {
            exceptions.Add("ClientId", "ClientId is required.");
        }
        if (string.IsNullOrEmpty(configuration.ClientSecret))
        {
            exceptions.Add("ClientSecret", "ClientSecret is required.");
        }
        if (string.IsNullOrEmpty(configuration.TenantId))
        {
            exceptions.Add("TenantId", "TenantId is required.");
        }

        if (exceptions.errors?.Any() == true)
        {
            throw exceptions;
        }

        return configuration;
    }
}
