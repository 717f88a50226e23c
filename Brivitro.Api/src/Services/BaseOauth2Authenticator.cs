/*
 * Shared OAuth2 sign-in step. It loads the basic settings and requires a base URL and a non-empty
 * authorization code. It then passes the code to the service the factory builds for the given
 * OAuth2 type and returns that service's string result.
 */
namespace Brivitro.Api.Services;

using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.OAuth2.Enums;
using Brivitro.Repository.Services.Features.OAuth2.Interfaces;

public abstract class BaseOauth2Authenticator
{
    protected readonly IOAuth2ServiceFactory oAuth2ServiceFactory;
    protected readonly IBasicSettingsService basicSettingsService;

    protected BaseOauth2Authenticator(
        IOAuth2ServiceFactory oAuth2ServiceFactory,
        IBasicSettingsService basicSettingsService)
    {
        this.oAuth2ServiceFactory = oAuth2ServiceFactory;
        this.basicSettingsService = basicSettingsService;
    }

    public async Task<string> Authenticate(string code, OAuth2Types type, CancellationToken ct)
    {
        BasicSettingsDTO settings = await basicSettingsService.GetBaseSettings(ct);

        // The checks run before the factory is used, so bad input throws without contacting any
        // provider. The base URL is tested first, so when both are missing the
        // InvalidOperationException wins.
        Validate(code, settings);

        // Exchange the authorization code for an access token
        return await oAuth2ServiceFactory.Create(type).AuthenticateAsync(code, ct);
    }

    private static void Validate(string code, BasicSettingsDTO settings)
    {
        if (string.IsNullOrEmpty(settings.BaseUrl))
        {
            throw new InvalidOperationException("No base url");
        }

        if (string.IsNullOrEmpty(code))
        {
            throw new ArgumentNullException(nameof(code), "No code");
        }
    }
}
