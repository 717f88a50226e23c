/*
 * Serves read and edit endpoints for lookup definitions, inheriting the write-service holder and
 * the OkWithSanitization helper from CustomFieldsController. Reads go through the ILookupService
 * kept here. Edits reach the write service through the WriteService property, which re-types the
 * base class's instance. Most actions are gated by a permission filter resolved with
 * ServiceFilter, and every route id carries a Range check that makes [ApiController] answer 400
 * for negative values.
 */
namespace Brivitro.Api.Controllers.Lookups;

using Attributes.CommunityView;
using Attributes.DocumentationEditPermission.Lookups;
using Attributes.DocumentationViewPermission.Database;
using Attributes.ObjectVisibilities;
using Brivitro.Api.Controllers.Base;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.Lookups.DTO;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using System.ComponentModel.DataAnnotations;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class LookupsController : CustomFieldsController
{
    private readonly ILookupService lookupService;

    /// <summary>
    /// Both services go to the base constructor, but only the read service is also kept here, so
    /// the write service is reached only through WriteService.
    /// </summary>
    public LookupsController(ILookupService lookupService, ILookupWriteService lookupWriteService)
        : base(lookupService, lookupWriteService)
    {
        this.lookupService = lookupService;
    }

    /// <summary>
    /// The definition list and its count use the database-level sieve view filter rather than the
    /// lookup-level one, as there is no lookupId in the route to check.
    /// </summary>
    [HttpGet("definitions")]
    [ServiceFilter(typeof(DatabaseSieveViewPermissionAttribute))]
    public async Task<ActionResult<IEnumerable<LookupDTO>>> GetAllLookupDefinitions([Required][FromQuery] SieveModel sieveModel, CancellationToken ct = default)
    {
        return Ok(await lookupService.GetAllDefinitions(sieveModel, ct));
    }

    [HttpGet("definitions/count")]
    [ServiceFilter(typeof(DatabaseSieveViewPermissionAttribute))]
    public async Task<ActionResult<int>> GetAllLookupDefinitionsCount([Required][FromQuery] SieveModel sieveModel, CancellationToken ct = default)
    {
        return Ok(await lookupService.GetAllDefinitionsCount(sieveModel, ct));
    }

    /// <summary>
    /// Details go through OkWithSanitization, as do feedback and description below, while page
    /// data, linked data, feedback count and containers use plain Ok. Moving a result from one
    /// helper to the other changes how it is returned.
    /// </summary>
    [HttpGet("details/{lookupId}")]
    [ServiceFilter(typeof(LookupViewPermissionAttribute))]
    public async Task<IActionResult> GetLookupDetails([Range(0, int.MaxValue)] int lookupId, CancellationToken ct = default)
    {
        var result = await lookupService.GetDetails(lookupId, ct);
        return OkWithSanitization(result);
    }

    [HttpGet("{lookupId}/page")]
    [ServiceFilter(typeof(LookupViewPermissionAttribute))]
    public async Task<IActionResult> GetPageData([Range(0, int.MaxValue)] int lookupId, CancellationToken ct = default)
    {
        var result = await lookupService.GetPageData(lookupId, ct);
        return Ok(result);
    }

    [HttpGet("linked-data/{lookupId}")]
    [ServiceFilter(typeof(LookupViewPermissionAttribute))]
    public async Task<IActionResult> GetLookupLinkedData([Range(0, int.MaxValue)] int lookupId, CancellationToken ct = default)
    {
        var result = await lookupService.GetLinkedData(lookupId, ct);
        return Ok(result);
    }

    /// <summary>
    /// Neither this action nor GetPermission has a ServiceFilter, so only the class-level
    /// [Authorize] applies. roleAction binds from the query string as a RoleAction value.
    /// </summary>
    [HttpGet("{lookupId}/has-permission")]
    public async Task<IActionResult> HasPermission([Range(0, int.MaxValue)] int lookupId, [FromQuery] RoleAction roleAction)
    {
        var result = await lookupService.HasPermission(lookupId, roleAction);
        return Ok(result);
    }

    [HttpGet("{id}/permissions")]
    public async Task<IActionResult> GetPermission([Range(0, int.MaxValue)] int id)
    {
        var result = await lookupService.GetPermissions(id);
        return Ok(result);
    }

    /// <summary>
    /// This action and the count action are virtual, so a derived controller can override them.
    /// When no feedback parameters are given, null is passed to the service.
    /// </summary>
    [HttpGet("feedback/{lookupId}")]
    [ProducesResponseType(typeof(IEnumerable<CommunityObjectDTO>), 200)]
    [ServiceFilter(typeof(LookupCommunityViewPermissionAttribute))]
    public virtual async Task<IActionResult> GetLookupFeedback([Range(0, int.MaxValue)] int lookupId, [FromQuery] CollectionFeedbackParameters? parameters = null, CancellationToken ct = default)
    {
        var result = await lookupService.GetFeedback(lookupId, parameters, ct);
        return OkWithSanitization(result);
    }

    [HttpGet("feedbackCount/{lookupId}")]
    [ServiceFilter(typeof(LookupCommunityViewPermissionAttribute))]
    public virtual async Task<IActionResult> GetLookupFeedbackCount([Range(0, int.MaxValue)] int lookupId, [FromQuery] CollectionFeedbackParameters? parameters = null, CancellationToken ct = default)
    {
        var result = await lookupService.GetFeedbackCount(lookupId, parameters, ct);
        return Ok(result);
    }

    [ServiceFilter(typeof(LookupViewPermissionAttribute))]
    [HttpGet("{lookupId}/description")]
    public async Task<IActionResult> GetDescription([Range(0, int.MaxValue)] int lookupId, CancellationToken ct = default)
    {
        var result = await lookupService.GetDescription(objectId: lookupId, ct: ct);
        return OkWithSanitization(result);
    }

    [HttpGet("{lookupId}/linked-containers")]
    [ServiceFilter(typeof(LookupViewPermissionAttribute))]
    public async Task<ActionResult<LinkedContainersDTO>> GetContainers([Range(0, int.MaxValue)] int lookupId, CancellationToken ct = default)
    {
        var result = await lookupService.GetContainers(id: lookupId, ct: ct);
        return Ok(result);
    }

    /// <summary>
    /// as yields null if base.WriteService is not an ILookupWriteService, and the two update
    /// actions below would then throw NullReferenceException when they call through it.
    /// </summary>
    private ILookupWriteService WriteService
    {
        get
        {
            return base.WriteService as ILookupWriteService;
        }
    }

    [ServiceFilter(typeof(LookupEditPermissionAttribute))]
    [ProducesResponseType(typeof(void), 200)]
    [HttpPost("{id}/put-description")]
    public async Task<IActionResult> UpdateDescription([Range(0, int.MaxValue)] int id, [FromForm] string? description)
    {
        // The cast calls UpdateDescription as declared on IWritableDatabaseObjectService. The
        // action replies 204 with no body, unlike the lookup-value endpoint of the same route
        // shape, which returns the stored text.
        await ((IWritableDatabaseObjectService)WriteService).UpdateDescription(id, description);
        return NoContent();
    }

    [ServiceFilter(typeof(LookupEditPermissionAttribute))]
    [ProducesResponseType(typeof(void), 200)]
    [HttpPost("{id}/put-title")]
    public async Task<IActionResult> UpdateTitle([Range(0, int.MaxValue)] int id, [FromForm][StringLength(80)] string? title)
    {
        // A title longer than 80 characters fails StringLength and is rejected with 400 before
        // this call. A null title passes that check and reaches UpdateTitle.
        await ((IWritableDatabaseObjectService)WriteService).UpdateTitle(id, title);
        return NoContent();
    }
}
