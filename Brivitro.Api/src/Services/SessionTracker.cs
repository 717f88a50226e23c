/*
 * Stores each login's method in the memory cache, keyed by the registration token as a string. An
 * existing entry for the same token is removed and then written again.
 */
using Brivitro.Api.DTO;
using Brivitro.Api.Services.Interfaces;
using Microsoft.Extensions.Caching.Memory;
namespace Brivitro.Api.Services;

public class SessionTracker : ISessionTracker
{
    private readonly IMemoryCache memoryCache;
    public SessionTracker(IMemoryCache memoryCache)
    {
        this.memoryCache = memoryCache;
    }

    public void TrackSession(LoginResultDto response, string loginMethod)
    {
        // A null response, or one with no RegistrationData, is ignored and nothing is cached.
        if (response?.RegistrationData != null)
        {
            if (memoryCache.TryGetValue(response.RegistrationData.Token.ToString(), out string? LoginMethod))
            {
                memoryCache.Remove(response.RegistrationData.Token.ToString());
            }

            // No expiry options are passed, so the entry stays until it is evicted or replaced.
            memoryCache.Set(response.RegistrationData.Token.ToString(), loginMethod);
        }
    }
}
