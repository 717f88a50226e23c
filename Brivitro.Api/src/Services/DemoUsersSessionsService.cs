/*
 * Password login for the demo build. The validator checks the credentials for the chosen login
 * method. AuthenticateUserAsync then gets or creates the license and returns either registration
 * data or a token pair, and the session is tracked under the login method's name. A user with no
 * details yet who does not use SQL Server login gets only the license Guid as a registration
 * token, so they register before any session exists. SQL Server logins go straight to token issue.
 */
namespace Brivitro.Api.Services;

using Brivitro.Api.Authorization.Users;
using Brivitro.Api.DTO;
using Brivitro.Api.Services.Interfaces;
using Brivitro.Api.Settings;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Configuration.Enums;
using Brivitro.Repository.Services.Features.Login.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

public class DemoUsersSessionsService : BaseUserSessionsService, IUsersSessionsService
{
    private ILoginValidator loginValidator;

    private ISessionTracker sessionTracker;

    public DemoUsersSessionsService(
        IHttpContextAccessor httpContextAccessor,
        IConfiguration configuration,
        IOptions<Brivitro.Api.AppSettings.JwtAuthentication> jwtAuthentication,
        ILicenseService licenseService,
        ILoginValidator loginValidator,
        IOptions<LoginConfiguration> loginConfigurationOptions,
        ISessionTracker sessionTracker,
        IUserAuthorizer userAuthorizer,
        ILogger<BaseUserSessionsService> logger)
        : base(licenseService, configuration, jwtAuthentication, loginConfigurationOptions, httpContextAccessor, userAuthorizer, logger)
    {
        this.loginValidator = loginValidator;
        this.sessionTracker = sessionTracker;
    }

    public async Task<Result<LoginResultDto>> Login(string username, string password, LoginMethodEnum.Enum loginMethod, CancellationToken cancellationToken)
    {
        var validationResult = await this.loginValidator.ValidateAsync(loginMethod, username, password, cancellationToken);
        if (validationResult.IsFailure)
        {
            return Result<LoginResultDto>.Failure(validationResult.Errors);
        }

        // The SqlServer method is the only one that skips the registration step.
        var result = await AuthenticateUserAsync(username, isSqlServerLoginMethod: loginMethod == LoginMethodEnum.Enum.SqlServer);
        sessionTracker.TrackSession(result.Value, LoginMethodEnum.TypeToString(loginMethod));
        return result;
    }

    public async Task<Result<LoginResultDto>> AuthenticateUserAsync(string username, bool isSqlServerLoginMethod)
    {
        var loginResult = new LoginResultDto();
        var license = await this.GetOrCreateLicense(username);
        if (license.IsFailure)
        {
            return Result<LoginResultDto>.Failure(license.Errors);
        }

        // A null or empty UserDetails collection marks a license that has never completed
        // registration.
        var isLicenseFirstTimeLogin = (license.Value.UserDetails is null || license.Value.UserDetails.Count == 0);
        if (isSqlServerLoginMethod == false && isLicenseFirstTimeLogin)
        {
            // No tokens are issued and nothing is added to UsersStorage on this path. The license
            // Guid lets the client finish registration.
            loginResult.RegistrationData = new()
            {
                Token = license.Value.Guid,
            };
            return loginResult;
        }

        // An unauthorized license stops here with the FORBIDDEN_EXCEPTION failure from the base
        // class.
        var authenticationResult = await GetAuthenticationResult(username, license.Value);
        if (authenticationResult.IsFailure)
        {
            return Result<LoginResultDto>.Failure(authenticationResult.Errors);
        }

        loginResult.AuthenticationResult = authenticationResult.Value;
        return loginResult;
    }
}
