/*
 * Handles OAuth2 sign-in for Azure AD and Google. GetLoginUrl hands out the provider's login URL.
 * The provider's callback arrives at a per-provider authenticate action with an authorization
 * code, and both actions share AuthenticateProcess. That method exchanges the code for a login,
 * runs the application's own authentication, then redirects the browser to either the URL in the
 * resulting response or the base URL with an error query parameter. Every attempt is recorded as a
 * session, whether it succeeds or fails, and the session id is attached to the stored user found
 * from the JWT.
 */
using Brivitro.Api.Authorization.Users;
using Brivitro.Api.DTO;
using Brivitro.Api.Services;
using Brivitro.Api.Services.Interfaces;
using Brivitro.Application.Common.Extensions;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.OAuth2.Enums;
using Brivitro.Repository.Services.Features.OAuth2.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Tools;
using Brivitro.UserContext.Features.User;
using Brivitro.UserContext.Tools;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.Auth;

/// <summary>
/// AllowAnonymous is needed because callers have no credentials until this flow has completed.
/// </summary>
[AllowAnonymous]
[ApiController]
[Route("api/[controller]")]
public class OAuth2Controller : ControllerBase
{
    private readonly IOAuth2Authenticator oAuth2Authenticator;
    private readonly IOAuth2ServiceFactory oAuth2ServiceFactory;
    private readonly IBasicSettingsService basicSettingsService;
    private readonly ISessionsService sessionsService;
    private readonly IWebHostEnvironment webHostEnvironment;
    private readonly ILogger<OAuth2Controller> logger;

    public OAuth2Controller(IOAuth2Authenticator oAuth2Authenticator,
        IOAuth2ServiceFactory oAuth2ServiceFactory,
        IBasicSettingsService basicSettingsService,
        ISessionsService sessionsService,
        IWebHostEnvironment webHostEnvironment,
        ILogger<OAuth2Controller> logger)
    {
        this.oAuth2Authenticator = oAuth2Authenticator;
        this.oAuth2ServiceFactory = oAuth2ServiceFactory;
        this.basicSettingsService = basicSettingsService;
        this.sessionsService = sessionsService;
        this.webHostEnvironment = webHostEnvironment;
        this.logger = logger;
    }

    [HttpGet]
    public async Task<IActionResult> GetLoginUrl([FromQuery] OAuth2Types type, CancellationToken ct)
    {
        // The URL is returned as a 200 body rather than as a redirect, so the client has to
        // navigate to it itself.
        string loginUrl = await oAuth2ServiceFactory.Create(type)
            .GetLoginUrlAsync(ct);

        return Ok(loginUrl);
    }

    [HttpGet("authenticate/azureAD")]
    public Task<IActionResult> AuthenticateAzureAD([FromQuery] string code, CancellationToken ct)
        => AuthenticateProcess(code, OAuth2Types.AzureAD, ct);

    [HttpGet("authenticate/google")]
    public Task<IActionResult> AuthenticateGoogle([FromQuery] string code, CancellationToken ct)
        => AuthenticateProcess(code, OAuth2Types.Google, ct);

    private async Task<IActionResult> AuthenticateProcess(string code, OAuth2Types oAuthType, CancellationToken ct)
    {
        // These are declared before the try so the finally block can still record a session when
        // Authenticate throws. In that case login stays empty and isCorrect stays false.
        bool isCorrect = false;
        string login = string.Empty;
        OAuthResponse oAuthResponse = OAuthResponse.Empty;
        string redirectUrl = string.Empty;
        try
        {
            login = await oAuth2Authenticator.Authenticate(code, oAuthType, ct);

            var internalAuthenticateResult =
                await oAuth2Authenticator.InternalAuthenticate(login, oAuthType, ct);
            if (internalAuthenticateResult.IsSuccess)
            {
                isCorrect = true;
                oAuthResponse = internalAuthenticateResult.Value;
                redirectUrl = oAuthResponse.Url;
            }

            // Both error checks run in order and either may overwrite redirectUrl. If the errors
            // carry both codes, the UNAUTHORIZED message wins.
            if (internalAuthenticateResult.Errors.Codes().Contains("FORBIDDEN_EXCEPTION"))
            {
                redirectUrl = await CreateRedirectUrlWithError("Authentication was successful, but user is not allowed access to any documentation. Contact your administrator to assign access in the Brivitro Portal.", ct);
            }

            if (internalAuthenticateResult.Errors.Codes().Contains("UNAUTHORIZED_EXCEPTION"))
            {
                // The first error's description becomes the message shown to the user. When there
                // is no error entry, null is passed on and the error query value ends up empty.
                redirectUrl = await CreateRedirectUrlWithError(internalAuthenticateResult.Errors.FirstOrDefault()?.Description, ct);
            }
        }
        catch (Exception ex)
        {
            // Any exception, including a failed code exchange, is logged with the provider name
            // and turned into a generic error redirect instead of an error response.
            logger.LogError(ex, "{auth} authentication failed", oAuthType);
            redirectUrl = await CreateRedirectUrlWithError("Login attempt failed.", ct);
        }
        finally
        {
            // Runs on success, on refusal and on exception alike, so every callback leaves a
            // session record with the IP address, user agent and product version.
            var sessionId = await sessionsService.InsertAsync(login, oAuthType.ToString(), isCorrect,
                ForwardedHeadersHelper.GetUserIpAddress(Request), UserAgentHelper.GetUserAgent(Request),
                ProductVersion.GetVersionWithEnvironmentString(webHostEnvironment.IsProduction()), oAuthResponse?.UserToken);
            UsersStorage.GetUser(JWTService.GetIdentifier(oAuthResponse.Jwt))?.SetSessionId(sessionId);
        }

        return Redirect(redirectUrl);
    }

    private async Task<string> CreateRedirectUrlWithError(string error, CancellationToken ct)
    {
        var baseSettings = await basicSettingsService.GetBaseSettings(ct);
        // UrlEncode keeps the message a single query value. For example, "Login attempt failed."
        // is appended as "?error=Login+attempt+failed.".
        return (baseSettings.BaseUrl + "?error=" + System.Net.WebUtility.UrlEncode(error));
    }
}
