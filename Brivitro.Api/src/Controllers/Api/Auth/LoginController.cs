using Brivitro.Api.DTO;
using Brivitro.Api.Extensions;
using Brivitro.Api.Authorization.Users;
using Brivitro.Api.Services;
using Brivitro.Api.Services.Interfaces;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Tools;
using Brivitro.UserContext.Features.User;
using Brivitro.UserContext.Tools;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.Auth;

/// <summary>
/// Anonymous because callers are not signed in yet: the sign-in with a login and password.
/// </summary>
[AllowAnonymous]
[ApiController]
[Route("api/[controller]")]
public class LoginController : ControllerBase
{
    private readonly IUsersSessionsService usersSessionsService;
    private readonly ISessionsService sessionsService;
    private readonly IWebHostEnvironment webHostEnvironment;

    public LoginController(IUsersSessionsService usersSessionsService, ISessionsService sessionsService, IWebHostEnvironment webHostEnvironment)
    {
        this.usersSessionsService = usersSessionsService;
        this.sessionsService = sessionsService;
        this.webHostEnvironment = webHostEnvironment;
    }

    /// <summary>
    /// The login method's validator checks the credentials; the answer holds the access and refresh tokens, or the
    /// service's errors. Every attempt is stored as one session, as OAuth2Controller stores it: a successful one
    /// ends the first-user grant of the repository roles.
    /// </summary>
    [HttpPost]
    [ProducesResponseType(typeof(LoginResultDto), StatusCodes.Status200OK)]
    public async Task<IActionResult> Login([FromBody] LoginRequestDto request, CancellationToken ct)
    {
        Result<LoginResultDto> result = null;
        try
        {
            result = await usersSessionsService.Login(request.Login, request.Password, request.LoginMethod, ct);
            return result.ToActionResult();
        }
        finally
        {
            var sessionId = await sessionsService.InsertAsync(request.Login, request.LoginMethod.ToString(), result?.IsSuccess == true,
                ForwardedHeadersHelper.GetUserIpAddress(Request), UserAgentHelper.GetUserAgent(Request),
                ProductVersion.GetVersionWithEnvironmentString(webHostEnvironment.IsProduction()), result?.Value?.RegistrationData?.Token);
            UsersStorage.GetUser(JWTService.GetIdentifier(result?.Value?.AuthenticationResult?.Token))?.SetSessionId(sessionId);
        }
    }
}
