/*
 * Builds redirect URLs that point at a saml route under a base address and carry login data as
 * query parameters. GetUrl needs all four text values and returns an empty string if any is
 * missing. GetDemoUrl needs only the base and login, and appends each other parameter only when it
 * is set. Login and name values are URL-encoded, while token values are appended as given.
 */
using Brivitro.Repository.Services.Features.OAuth2.Enums;
using System;
using System.Net;
using System.Text;
using System.Web;

namespace Brivitro.Repository.Services.Tools.Authentication;

public static class AuthenticationRedirectUrlProvider
{
    public static string GetUrl(string baseRedirectUrl, string login, string jwt, string refreshToken, OAuth2Types? loginMethod = null)
    {
        if (string.IsNullOrEmpty(baseRedirectUrl) || string.IsNullOrEmpty(login) || string.IsNullOrEmpty(refreshToken) || string.IsNullOrEmpty(jwt))
        {
            return string.Empty;
        }
        // The slash before saml is always added here, whereas GetDemoUrl adds it only when the
        // base does not already end with one.
        string relayState = $"{baseRedirectUrl}/saml?login={WebUtility.UrlEncode(login)}&jwt={jwt}&refreshToken={refreshToken}";

        if (loginMethod.HasValue)
        {
            // The enum is formatted by member name rather than number, unless the value is
            // undefined.
            relayState += $"&loginMethod={loginMethod.Value}";
        }

        return relayState;
    }

    public static string GetDemoUrl(string baseRedirectUrl, string login, string jwt, string refreshToken, string firstName, string lastName, Guid token, OAuth2Types loginMethod)
    {
        if (string.IsNullOrEmpty(baseRedirectUrl) || string.IsNullOrEmpty(login))
        {
            return string.Empty;
        }
        var relayState = new StringBuilder();

        relayState.Append(baseRedirectUrl);

        // Both a base of x and a base of x/ give x/saml?login=..., with no doubled slash.
        if (!baseRedirectUrl.EndsWith("/"))
        {
            relayState.Append("/");
        }

        relayState.Append($"saml?login={HttpUtility.UrlEncode(login)}");

        if (!string.IsNullOrEmpty(refreshToken))
        {
            relayState.Append($"&refreshToken={refreshToken}");
        }
        if (!string.IsNullOrEmpty(jwt))
        {
            relayState.Append($"&jwt={jwt}");
        }
        // An empty Guid is treated as absent and left out.
        if (token != Guid.Empty)
        {
            relayState.Append($"&token={token}");
        }
        if (!string.IsNullOrEmpty(firstName))
        {
            relayState.Append($"&firstName={HttpUtility.UrlEncode(firstName)}");
        }
        if (!string.IsNullOrEmpty(lastName))
        {
            relayState.Append($"&lastName={HttpUtility.UrlEncode(lastName)}");
        }

        // loginMethod is not nullable here, so it is always the last parameter.
        relayState.Append($"&loginMethod={loginMethod}");

        return relayState.ToString();
    }
}
