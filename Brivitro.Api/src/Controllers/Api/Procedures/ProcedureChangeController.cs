/*
 * Exposes HTTP endpoints for the change records of procedures. A GET reads the change detail rows
 * for one id, and a POST updates a description sent as form data. Both actions hand the work to
 * injected services. Each action also runs its own service filter, resolved from dependency
 * injection, on top of the class-wide authorization requirement.
 */
using Brivitro.Api.Attributes.DocumentationEditPermission.SCT;
using Brivitro.Api.Attributes.SchemaChangesView;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.Commands;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.Procedures;

[Authorize]
[Route("api/[controller]")]
public class ProcedureChangeController : Base.ControllerBase
{
    private readonly IObjectChangeDetailsService  objectDetailsService;
    private readonly ISCTCommandsService editService;

    public ProcedureChangeController(ISCTCommandsService editService,
        IObjectChangeDetailsService objectChangeDetailsService)
    {
        objectDetailsService = objectChangeDetailsService;
        this.editService = editService;
    }

    [ServiceFilter(typeof(ProcedureChangesViewAttribute))]
    [HttpGet("{id}/details")]
    [ProducesResponseType(200, Type = typeof(IEnumerable<ChangeDetailsRowDTO>))]
    public virtual async Task<IActionResult> GetObjectChangeDetails([Range(0, int.MaxValue)] int id)
    {
        // The id goes straight to the details service. The rows are returned through the base
        // class's OkWithSanitization rather than plain Ok.
        IEnumerable<ChangeDetailsRowDTO> result = await this.objectDetailsService.GetProcedureChangeDetails(id);
        return OkWithSanitization(result);
    }

    [ServiceFilter(typeof(ProcedureChangeDocumentationEditAttribute))]
    [HttpPost("update-description")]
    public virtual async Task<IActionResult> UpdateDescription([FromForm] DescriptionUpdateDTO descriptionUpdateDTO)
    {
        // The generic argument ProceduresChanges selects the entity type that the shared edit
        // service updates. The integer it returns is sent back as the response body.
        int count = await this.editService.UpdateDescription<ProceduresChanges>(descriptionUpdateDTO);
        return Ok(count);
    }
}
