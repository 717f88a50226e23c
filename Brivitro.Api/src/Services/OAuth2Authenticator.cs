/*
 * Turns a user name already known from an OAuth2 provider into a session response by loading base
 * settings, signing the user in through the sessions service and building a redirect URL from the
 * base URL and any issued tokens. The base class's Authenticate, with its code exchange and
 * checks, is not called on this path.
 */
namespace Brivitro.Api.Services;

using Brivitro.Api.DTO;
using Brivitro.Api.Services.Interfaces;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.OAuth2.Enums;
using Brivitro.Repository.Services.Features.OAuth2.Interfaces;
using Brivitro.Repository.Services.Tools.Authentication;

/// <summary>
/// Provider login that builds the redirect link from the issued tokens. Any registration data in
/// the result is ignored.
/// </summary>
public class OAuth2Authenticator : BaseOauth2Authenticator, IOAuth2Authenticator
{
    private readonly IUsersSessionsService usersSessionsService;

    public OAuth2Authenticator(
        IOAuth2ServiceFactory oAuth2ServiceFactory,
        IBasicSettingsService basicSettingsService,
        IUsersSessionsService usersSessionsService)
    : base(oAuth2ServiceFactory, basicSettingsService)
    {
        this.usersSessionsService = usersSessionsService;
    }

    public async Task<Result<OAuthResponse>> InternalAuthenticate(
        string userName,
        OAuth2Types type,
        CancellationToken ct = default)
    {
        var settings = await basicSettingsService.GetBaseSettings(ct);
        // Passing false means the SQL Server shortcut never applies, so a first-time user gets
        // only registration data and no tokens.
        var resultAuthenticateUser = await this.usersSessionsService.AuthenticateUserAsync(userName, isSqlServerLoginMethod: false);
        if (resultAuthenticateUser.IsFailure)
        {
            return Result<OAuthResponse>.Failure(resultAuthenticateUser.Errors);
        }

        // On the registration path AuthenticationResult is null, so the URL and token field
        // receive null tokens while the registration token is set.
        return new OAuthResponse(
              userName,
              AuthenticationRedirectUrlProvider.GetUrl(settings.BaseUrl, userName, resultAuthenticateUser.Value.AuthenticationResult?.Token, resultAuthenticateUser.Value.AuthenticationResult?.RefreshToken, type),
              resultAuthenticateUser.Value.AuthenticationResult?.Token,
              resultAuthenticateUser.Value.RegistrationData?.Token,
              resultAuthenticateUser.Value.UserId);
    }
}
