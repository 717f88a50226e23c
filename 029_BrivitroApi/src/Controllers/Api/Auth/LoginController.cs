using Brivitro.Api.DTO;
using Brivitro.Api.Extensions;
using Brivitro.Api.Services.Interfaces;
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

    public LoginController(IUsersSessionsService usersSessionsService)
    {
        this.usersSessionsService = usersSessionsService;
    }

    /// <summary>
    /// The login method's validator checks the credentials; the answer holds the access and refresh tokens, or the
    /// service's errors.
    /// </summary>
    [HttpPost]
    [ProducesResponseType(typeof(LoginResultDto), StatusCodes.Status200OK)]
    public async Task<IActionResult> Login([FromBody] LoginRequestDto request, CancellationToken ct)
    {
        var result = await usersSessionsService.Login(request.Login, request.Password, request.LoginMethod, ct);
        return result.ToActionResult();
    }
}
