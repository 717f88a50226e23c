/*
 * Exposes the account license over HTTP: a GET to api/Licenses/license asks the license modules
 * service for the license and returns it unchanged in a 200 response.
 */
using Brivitro.AccountLicense.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.Users;

[ApiController]
[Route("api/[controller]")]
public class LicensesController : ControllerBase
{
    private readonly ILicenseModulesService accountLicensesService;

    public LicensesController(ILicenseModulesService accountLicensesService)
    {
        this.accountLicensesService = accountLicensesService;
    }

    /// <summary>
    /// Callers do not need to be signed in to read the license.
    /// </summary>
    [AllowAnonymous]
    [HttpGet("license")]
    public async Task<IActionResult> GetModules(CancellationToken cancellation = default)
    {
        var license = await accountLicensesService.GetLicense(cancellation);
        return Ok(license);
    }
}
