/*
 * Issues and renews JWT access tokens paired with random refresh tokens, and tracks each session
 * as a UserData record in the static UsersStorage. A login goes through GetAuthenticationResult,
 * which authorizes the license, gives the session a fresh GUID identifier, signs a token carrying
 * it and stores the refresh token before adding the record. CheckTokens and RefreshToken read the
 * identifier and name back from the old token and require a matching stored record. Logout removes
 * the record of the current request's user.
 */
namespace Brivitro.Api.Services;

using Brivitro.Api.Authorization.JWT;
using Brivitro.Api.Authorization.Users;
using Brivitro.Api.Settings;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO.Users;
using Brivitro.Repository.Services.Exceptions;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.Tools.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;

public class BaseUserSessionsService
{
    private ILicenseService licenseService;
    private IConfiguration configuration;
    private IHttpContextAccessor httpContextAccessor;
    private IUserAuthorizer userAuthorizer;
    private ILogger<BaseUserSessionsService> logger;

    /// <summary>
    /// Supplies TokenExpiresIn and RefreshTokenExpiresIn, both read as seconds.
    /// </summary>
    protected readonly Brivitro.Api.AppSettings.JwtAuthentication jwtAuthentication;

    protected readonly LoginConfiguration loginConfiguration;

    public BaseUserSessionsService(ILicenseService licenseService,
        IConfiguration configuration,
        IOptions<Brivitro.Api.AppSettings.JwtAuthentication> jwtAuthentication,
        IOptions<LoginConfiguration> loginConfigurationOptions,
        IHttpContextAccessor httpContextAccessor,
        IUserAuthorizer userAuthorizer,
        ILogger<BaseUserSessionsService> logger)
    {
        this.licenseService = licenseService;
        this.configuration = configuration;
        this.httpContextAccessor = httpContextAccessor;
        this.userAuthorizer = userAuthorizer;
        this.logger = logger;
        this.jwtAuthentication = jwtAuthentication.Value;
        this.loginConfiguration = loginConfigurationOptions.Value;
    }

    /// <summary>
    /// Builds the token pair for an authorized license and registers the new session. An
    /// unauthorized license yields a FORBIDDEN_EXCEPTION failure, and nothing is stored.
    /// </summary>
    public async Task<Result<AuthenticationResultDTO>> GetAuthenticationResult(string username, Licenses license)
    {
        var isUserAuthorized = await this.userAuthorizer.TryAuthorize(license);
        if (!isUserAuthorized)
        {
            this.logger.LogError(
                "GetAuthenticationResult failed, Reason=User is not authorized to access the application.");
            return Result<AuthenticationResultDTO>.Failure(new ApplicationError("FORBIDDEN_EXCEPTION", string.Empty));
        }

        string identifier = GetIdentifier();
        var userData = new UserData(identifier, username, license.LicenseId);
        var result = PrepareAuthenticationResult(userData, username);
        // The refresh token and its expiry are set on the record before it is added, so the stored
        // session can be refreshed at once. Records with expired tokens are purged after each
        // login.
        SetRefreshToken(userData, result.RefreshToken);
        UsersStorage.AddUser(userData, loginConfiguration.AllowMultipleSessions);
        UsersStorage.RemoveRecordsWithExpiredTokens();
        return result;
    }

    /// <summary>
    /// Signs a token for API clients with the WebAccess role, the name API_CLIENT and a fresh
    /// identifier that is not added to UsersStorage. It expires ten years from the current local
    /// time and uses the same key as user tokens.
    /// </summary>
    public string GetApiClientToken()
    {
        var tokenHandler = new JwtSecurityTokenHandler();
        byte[] key = Tokens.GetTokensKey(this.configuration);

        var roles = new List<RoleActionType.RoleAction>() { RoleActionType.RoleAction.WebAccess };

        var claims = roles.Select(x => new Claim(ClaimTypes.Role, x.ToString())).ToList();
        claims.Add(new Claim(ClaimTypes.NameIdentifier, GetIdentifier()));
        claims.Add(new Claim(ClaimTypes.Name, "API_CLIENT"));
        var tokenDescriptor = new SecurityTokenDescriptor
        {
            Expires = DateTime.Now.AddYears(10),
            Subject = new ClaimsIdentity(claims.ToArray()),
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256Signature),
        };
        SecurityToken token = tokenHandler.CreateToken(tokenDescriptor);

        return tokenHandler.WriteToken(token);
    }

    /// <summary>
    /// Ends the caller's session using the NameIdentifier claim of the current request. With no
    /// HTTP context or no such claim, it does nothing.
    /// </summary>
    public void Logout()
    {
        Claim? userId = this.httpContextAccessor.HttpContext?.User.FindFirst(ClaimTypes.NameIdentifier);
        if (userId == null)
        {
            return;
        }

        UsersStorage.RemoveUser(userId.Value);
        UsersStorage.RemoveRecordsWithExpiredTokens();
    }

    /// <summary>
    /// Makes the same checks as RefreshToken but returns false instead of throwing. An expired
    /// refresh token also removes the session, so later calls fail too.
    /// </summary>
    public bool CheckTokens(string token, string refreshToken)
    {
        if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(refreshToken))
        {
            return false;
        }

        ClaimsPrincipal principal = GetExpiredTokenPrincipal(token);
        var username = principal.Identity?.Name;
        var identifier = principal.FindFirst(ClaimTypes.NameIdentifier)?.Value;
        var userData = UsersStorage.GetUser(identifier);
        // The stored record must exist, and its username and refresh token must both equal the
        // caller's values.
        if (userData == null || userData.Username != username || userData.RefreshToken != refreshToken)
        {
            return false;
        }

        if (userData.IsRefreshTokenExpired)
        {
            UsersStorage.RemoveUser(userData.Identifier);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Renews a session. The old token only supplies the identifier and name. The response carries
    /// a new access token and a new refresh token that replaces the stored one, so the old refresh
    /// token stops matching.
    /// </summary>
    public async Task<AuthenticationResultDTO> RefreshToken(string token, string refreshToken)
    {
        if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(refreshToken))
        {
            throw new SecurityTokenException("Invalid token.");
        }

        ClaimsPrincipal principal = GetExpiredTokenPrincipal(token);
        var username = principal.Identity?.Name;
        var identifier = principal.FindFirst(ClaimTypes.NameIdentifier)?.Value;
        var userData = UsersStorage.GetUser(identifier);
        if (userData == null || userData.Username != username || userData.RefreshToken != refreshToken)
        {
            throw new SecurityTokenException("Invalid token.");
        }

        if (userData.IsRefreshTokenExpired)
        {
            UsersStorage.RemoveUser(userData.Identifier);
            throw new UnauthorizedException("Token expired.");
        }

        // A deleted license counts as missing, so a disabled user cannot renew even with a
        // matching refresh token.
        Licenses? license = await this.licenseService.GetUserLicenseByLoginAsync(username, throwExceptionIfNotFound: false) is { Deleted: false } found ? found : null;
        if (license == null)
        {
            throw new UnauthorizedException("User not found.");
        }

        var result = PrepareAuthenticationResult(userData, license.Login);
        SetRefreshToken(userData, result.RefreshToken);
        UsersStorage.RemoveRecordsWithExpiredTokens();
        return result;
    }

    /// <summary>
    /// Gets (or creates and returns), provided username is not used by disabled user. 
    /// </summary>
    public async Task<Result<Licenses>> GetOrCreateLicense(string username)
    {
        Licenses? license = await this.licenseService.GetUserLicenseByLoginAsync(username, throwExceptionIfNotFound: false);
        // A deleted license returns UNAUTHORIZED_EXCEPTION, so that login name cannot be reused.
        // Only a missing license leads to CreateUserAsync.
        if (license?.Deleted == true)
        {
            return Result<Licenses>.Failure(new ApplicationError("UNAUTHORIZED_EXCEPTION", string.Empty));
        }

        license ??= await this.licenseService.CreateUserAsync(username);

        return license;
    }

    /// <summary>
    /// Reads the principal from a token using the parameters from
    /// Tokens.GetTokenValidationParameters; ValidateToken throws for a token that fails them.
    /// Callers use the name and NameIdentifier claims it returns.
    /// </summary>
    protected ClaimsPrincipal GetExpiredTokenPrincipal(string token)
    {
        var tokenHandler = new JwtSecurityTokenHandler();
        var principal = tokenHandler.ValidateToken(token, Tokens.GetTokenValidationParameters(this.configuration, false), out SecurityToken securityToken);
        if (securityToken is not JwtSecurityToken jwtSecurityToken ||
            jwtSecurityToken.Header.Alg.Equals(SecurityAlgorithms.HmacSha256Signature, StringComparison.InvariantCultureIgnoreCase))
        {
            throw new SecurityTokenException("Invalid token.");
        }

        return principal;
    }

    protected AuthenticationResultDTO PrepareAuthenticationResult(UserData userData, string login)
    {
        return new AuthenticationResultDTO
        {
            Token = GenerateToken(userData, login),
            RefreshToken = GenerateRefreshToken()
        };
    }

    protected void SetRefreshToken(UserData userData, string refreshToken)
    {
        // The expiry is kept in UTC. With RefreshTokenExpiresIn at 3600, a refresh token set at
        // 10:00 UTC expires at 11:00 UTC.
        userData.SetRefreshToken(refreshToken, DateTime.UtcNow.AddSeconds(this.jwtAuthentication.RefreshTokenExpiresIn));
    }

    /// <summary>
    /// Draws GUIDs until one is not already a key in UsersStorage at the time of the check.
    /// </summary>
    protected static string GetIdentifier()
    {
        string identifier;
        do
        {
            identifier = Guid.NewGuid().ToString();
        }
        while (UsersStorage.CheckIfUserExists(identifier));
        return identifier;
    }

    protected string GenerateRefreshToken()
    {
        // The 64 random bytes encode to an 88-character Base64 string ending in two padding signs,
        // because 64 bytes make 21 full groups of three plus one leftover byte.
        var randomNumber = new byte[64];
        using var rng = RandomNumberGenerator.Create();
        rng.GetBytes(randomNumber);
        return Convert.ToBase64String(randomNumber);
    }

    protected string GenerateToken(UserData userData, string login)
    {
        var tokenHandler = new JwtSecurityTokenHandler();
        byte[] key = Tokens.GetTokensKey(this.configuration);
        // NameIdentifier holds the session identifier that CheckTokens, RefreshToken and Logout
        // look up. Name holds the login, and id holds the record's UserId.
        var claims = new List<Claim>
        {
            new Claim(ClaimTypes.NameIdentifier, userData.Identifier),
            new Claim(ClaimTypes.Name, login),
            new Claim("id", userData.UserId.ToString())
        };
        // The lifetime is TokenExpiresIn seconds from the current UTC time; for example, 900 gives
        // fifteen minutes.
        var tokenDescriptor = new SecurityTokenDescriptor
        {
            Subject = new ClaimsIdentity(claims.ToArray()),
            Expires = DateTime.UtcNow.AddSeconds(jwtAuthentication.TokenExpiresIn),
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256Signature),
        };
        SecurityToken token = tokenHandler.CreateToken(tokenDescriptor);

        return tokenHandler.WriteToken(token);
    }
}
