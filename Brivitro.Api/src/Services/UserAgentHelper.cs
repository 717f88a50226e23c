/*
 * Returns providedAgent when it is non-empty, and otherwise falls back to the request's User-Agent
 * header value.
 */
namespace Brivitro.Api.Services;
public class UserAgentHelper
{
    public static string GetUserAgent(HttpRequest request, string providedAgent = null)
    {
        if (string.IsNullOrEmpty(providedAgent))
        {
            request.Headers.TryGetValue("User-Agent", out var headerValue);
            return headerValue;
        }

        return providedAgent;
    }
}
