/*
 * Reads the client IP and scheme from forwarding headers. When a header is missing or empty, it
 * falls back to the connection's remote address and the request scheme.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;

namespace Brivitro.Repository.Services.Tools;

public class ForwardedHeadersHelper
{
    public static string GetUserIpAddress(HttpRequest request)
    {
        request.Headers.TryGetValue("X-Forwarded-For", out var favicon);
        // Several header values are joined with commas, and a proxy chain is returned whole rather
        // than only its first address.
        string ipAddress = favicon;
        if (string.IsNullOrEmpty(ipAddress))
            ipAddress = request.HttpContext.Connection.RemoteIpAddress?.ToString();

        return ipAddress;
    }

    public static string GetProtocol(HttpRequest request)
    {
        request.Headers.TryGetValue("X-Forwarded-Proto", out var protocol);
        var protocolString = protocol;

        if (string.IsNullOrEmpty(protocolString))
            protocolString = request.Scheme?.ToString();

        return protocolString;
    }
}
