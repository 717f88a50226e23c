using Brivitro.Api.DTO;
using Brivitro.Api.Services.Interfaces;
using Brivitro.Api.Settings;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO.Users;
using Brivitro.Repository.Services.Features.Login.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;

using Brivitro.Persistence.Common.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Brivitro.Api.Authorization.Users;

using Brivitro.Repository.Services.Features.Configuration.Enums;

namespace Brivitro.Api.Services;

/// <summary>
/// Handles login in two stages. Login checks the username and password through ILoginValidator for
/// the chosen method. AuthenticateUserAsync then gets or creates the license for the username and
/// builds the authentication result with the base-class helpers. Each step stops at the first
/// failure and returns that step's errors wrapped as a Result&lt;LoginResultDto&gt;. On success the
/// license id is returned as UserId, together with the authentication result.
/// </summary>
public class UsersSessionsService : BaseUserSessionsService, IUsersSessionsService
{
    private ILoginValidator loginValidator;

    public UsersSessionsService(
        IHttpContextAccessor httpContextAccessor,
        IConfiguration configuration,
        IOptions<AppSettings.JwtAuthentication> jwtAuthentication,
        ILicenseService licenseService,
        ILoginValidator loginValidator,
        IOptions<LoginConfiguration> loginConfigurationOptions,
        IUserAuthorizer userAuthorizer,
        ILogger<BaseUserSessionsService> logger
        ) : base(licenseService, configuration, jwtAuthentication, loginConfigurationOptions, httpContextAccessor, userAuthorizer, logger)
    {
        this.loginValidator = loginValidator;
    }

    public async Task<Result<LoginResultDto>> Login(string username, string password, LoginMethodEnum.Enum loginMethod, CancellationToken cancellationToken)
    {
       // Validation runs before any license lookup, so failed credentials never create a license.
       Result validationResult = await loginValidator.ValidateAsync(loginMethod, username, password, cancellationToken);
       if (validationResult.IsFailure)
       {
            return Result<LoginResultDto>.Failure(validationResult.Errors);
       }

       return await AuthenticateUserAsync(username);
    }

    /// <summary>
    /// This method does no credential checking itself. Login calls it only after validation has
    /// passed.
    /// </summary>
    public async Task<Result<LoginResultDto>> AuthenticateUserAsync(string username, bool isSqlServerLoginMethod = false)
    {
        // This can create a license for a username it has not seen before, so calling it has side
        // effects even when a later step fails.
        Result<Licenses> licenseResult = await GetOrCreateLicense(username);

        if (licenseResult.IsFailure)
        {
            return Result<LoginResultDto>.Failure(licenseResult.Errors);
        }

        // The license resolved above is passed on, so both steps work on the same record.
        Result<AuthenticationResultDTO> authenticationResult = await GetAuthenticationResult(username, licenseResult.Value);
        if (authenticationResult.IsFailure)
        {
            return Result<LoginResultDto>.Failure(authenticationResult.Errors);
        }

        // Returning the DTO directly depends on an implicit conversion to a successful
        // Result<LoginResultDto>.
        return new LoginResultDto
        {
            UserId = licenseResult.Value.LicenseId,
            AuthenticationResult = authenticationResult.Value
        };
    }
}
