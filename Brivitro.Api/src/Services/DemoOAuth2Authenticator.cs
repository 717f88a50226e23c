/*
 * Completes a demo OAuth2 login. The user is authenticated through the session service as a
 * non-SQL-Server login, and any failure is logged and returned. For a first-time user, the
 * provider's given name and surname fill the registration data and the session is tracked. A demo
 * redirect URL is then built from the base URL, login, token pair, names, registration token and
 * OAuth2 type, and is returned with the token and user id.
 */
namespace Brivitro.Api.Services;

using Brivitro.Api.DTO;
using Brivitro.Api.Services.Interfaces;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.OAuth2.DTOs;
using Brivitro.Repository.Services.Features.OAuth2.Enums;
using Brivitro.Repository.Services.Features.OAuth2.Interfaces;
using Brivitro.Repository.Services.Tools.Authentication;
using Microsoft.Extensions.Logging;

public class DemoOAuth2Authenticator : BaseOauth2Authenticator, IOAuth2Authenticator
{
    private readonly ISessionTracker sessionTracker;
    private readonly IUsersSessionsService usersSessionsService;
    private readonly ILogger<DemoOAuth2Authenticator> logger;

    public DemoOAuth2Authenticator(
        IOAuth2ServiceFactory oAuth2ServiceFactory,
        IBasicSettingsService basicSettingsService,
        ISessionTracker sessionTracker,
        IUsersSessionsService usersSessionsService,
        ILogger<DemoOAuth2Authenticator> logger)
    : base(oAuth2ServiceFactory, basicSettingsService)
    {
        this.sessionTracker = sessionTracker;
        this.usersSessionsService = usersSessionsService;
        this.logger = logger;
    }

    public async Task<Result<OAuthResponse>> InternalAuthenticate(string userName, OAuth2Types type, CancellationToken cancellationToken)
    {
        BasicSettingsDTO settings = await basicSettingsService.GetBaseSettings(cancellationToken);
        var service = oAuth2ServiceFactory.Create(type);
        // Because isSqlServerLoginMethod is false, a user with no details gets registration data
        // instead of tokens, which is the branch below.
        var result = await this.usersSessionsService.AuthenticateUserAsync(userName, isSqlServerLoginMethod: false);
        if (result.IsFailure)
        {
            logger.LogError(string.Join(',', result.Errors));
            return Result<OAuthResponse>.Failure(result.Errors);
        }

        var authenticationValue = result.Value;
        if (authenticationValue.RegistrationData is not null)
        {
            OAuthUser user = await service.GetUserDetails();
            authenticationValue.RegistrationData.FirstName = user.GivenName;
            authenticationValue.RegistrationData.LastName = user.Surname;
            this.sessionTracker.TrackSession(authenticationValue, type.ToString());
        }

        // For a first-time user the authentication result is null, and otherwise the registration
        // data is null, so the later reads use null-conditional access.
        var loginResult = new LoginResultDto(userName, authenticationValue?.AuthenticationResult, authenticationValue?.RegistrationData, authenticationValue?.UserId);

        // Guid.Empty is passed for the registration token when the user already has details.
        var url = AuthenticationRedirectUrlProvider.GetDemoUrl(
            settings.BaseUrl,
            loginResult?.Login,
            loginResult?.AuthenticationResult?.Token,
            loginResult?.AuthenticationResult?.RefreshToken,
            loginResult?.RegistrationData?.FirstName,
            loginResult?.RegistrationData?.LastName,
            loginResult?.RegistrationData?.Token ?? Guid.Empty,
            type);
        return new OAuthResponse(
            userName,
            url,
            loginResult?.AuthenticationResult?.Token,
            loginResult?.RegistrationData?.Token ?? Guid.Empty,
            loginResult?.UserId);
    }
}
