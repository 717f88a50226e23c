/*
 * Builds absolute URLs for the current HTTP request from its scheme, host, path base and a given
 * path. The scheme comes from forwarded-header detection unless the OAuth2 settings force https.
 */
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.Tools;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using System;

namespace Brivitro.Repository.Services.Services;

public class OAuth2UrlService : IOAuth2UrlService
{
    private readonly IHttpContextAccessor httpContextAccessor;
    private readonly OAuth2Settings oAuth2Configuration;

    public OAuth2UrlService(IHttpContextAccessor httpContextAccessor, IOptions<OAuth2Settings> options)
    {
        this.httpContextAccessor = httpContextAccessor;
        // The settings are read once, here at construction.
        this.oAuth2Configuration = options.Value;
    }

    public string BuildDynamicUrl(string path)
    {
        // An active request is needed, since HttpContext is read from the accessor on each call.
        var request = httpContextAccessor.HttpContext.Request;
        var protocol = GetProtocol(request);
        // The path is appended as-is, so with PathBase "/app" and path "/signin" the URL ends in
        // "/app/signin".
        return $"{protocol}://{request.Host}{request.PathBase}{path}";
    }

    /// <summary>
    /// ForceHttps overrides the detected scheme, for hosts where the forwarded protocol reports
    /// http.
    /// </summary>
    private string GetProtocol(HttpRequest request) => oAuth2Configuration.ForceHttps ? Uri.UriSchemeHttps : ForwardedHeadersHelper.GetProtocol(request);
}
