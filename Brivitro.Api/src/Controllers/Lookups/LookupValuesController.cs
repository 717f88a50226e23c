/*
 * Exposes HTTP endpoints for lookup values: two grid reads and a sample read go through the read
 * service, and three edits of a single value (title, description, custom field) go through the
 * write service. Each action adds a permission filter, resolved with ServiceFilter, to the
 * class-level [Authorize]. Route ids carry a Range check, so [ApiController] answers 400 for a
 * negative id before the action body runs.
 */
namespace Brivitro.Api.Controllers.Lookups;

using System.ComponentModel.DataAnnotations;
using Attributes.DocumentationEditPermission.Lookups;
using Attributes.DocumentationViewPermission.LookupValues;
using Brivitro.Repository.Services.Features.Lookups.DTO;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class LookupValuesController: ControllerBase
{
    private readonly ILookupValueService readService;
    private readonly ILookupValueWriteService writeService;

    public LookupValuesController(
        ILookupValueService readService,
        ILookupValueWriteService writeService)
    {
        this.readService = readService;
        this.writeService = writeService;
    }

    [HttpGet("lookup-values-grid")]
    [ServiceFilter(typeof(LookupValuesSievePermissionViewAttribute))]
    public async Task<IActionResult> GetLookupValuesGrid([Required][FromQuery] SieveModel sieveModel, CancellationToken ct = default)
    {
        var result = await readService.GetLookupValuesGrid(sieveModel: sieveModel, ct: ct);
        return Ok(result);
    }
        
    /// <summary>
    /// Takes the same SieveModel shape as the grid, so a client sends the same filters here to get
    /// the total for paging that grid.
    /// </summary>
    [HttpGet("lookup-values-grid/count")]
    [ServiceFilter(typeof(LookupValuesSievePermissionViewAttribute))]
    public async Task<IActionResult> GetLookupValuesGridCount([Required][FromQuery()] SieveModel sieveModel, CancellationToken ct = default)
    {
        var result = await readService.GetLookupValuesGridCount(sieveModel: sieveModel, ct: ct);
        return Ok(result);
    }

    /// <summary>
    /// limit and fetchDescription default to 10 and true and are not range-checked here, so a query
    /// such as ?limit=0 or ?limit=-5 reaches GetSampleValues unchanged.
    /// </summary>
    [HttpGet("{lookupId}/lookup-values-sample")]
    [ServiceFilter(typeof(LookupValuesPermissionViewAttribute))]
    public async Task<IActionResult> GetSampleLookupValues([Range(0, int.MaxValue)] int lookupId, [FromQuery] int limit = 10, [FromQuery] bool fetchDescription = true, CancellationToken ct = default)
    {
        var result = await readService.GetSampleValues(lookupId, limit, fetchDescription, ct);
        return Ok(result);
    }

    [HttpPost("{id}/put-title")]
    [ServiceFilter(typeof(LookupValueEditPermissionAttribute))]
    public async Task<IActionResult> UpdateTitle([Range(0, int.MaxValue)] int id, [FromForm][StringLength(80)] string? title)
    {
        await writeService.UpdateTitle(id, title);
        return NoContent();
    }

    /// <summary>
    /// Parameter order differs from UpdateTitle, but binding is by name, so id still comes from the
    /// route and description from the form. The string the service returns is sent back with 200.
    /// </summary>
    [HttpPost("{id}/put-description")]
    [ServiceFilter(typeof(LookupValueEditPermissionAttribute))]
    public async Task<ActionResult<string>> UpdateDescription([FromForm] string? description, [Range(0, int.MaxValue)] int id)
    {
        return Ok(await writeService.UpdateDescription(id, description));
    }

    /// <summary>
    /// A null fieldName or value is passed straight to the service, and the string array it returns
    /// becomes the response body.
    /// </summary>
    [HttpPost("{id}/put-custom-field")]
    [ServiceFilter(typeof(LookupValueEditPermissionAttribute))]
    public async Task<ActionResult<string[]>> UpdateCustomField([FromForm] string? fieldName, [FromForm] string? value, [Range(0, int.MaxValue)] int id)
    {
        return Ok(await writeService.UpdateCustomField(id, fieldName, value));
    }
}
