/*
 * Admin-only HTTP endpoints for managing glossary term types: two grid reads take the same
 * SieveModel, so a client can ask for a page of types with their term counts and then for the
 * total matching count under the same filter. Create, patch and delete actions forward form data
 * or a route id to the types service. Every action is preceded by the AdminAttribute filter, which
 * ServiceFilter resolves from the dependency injection container, so that type must be registered
 * there.
 */
using Brivitro.Repository.Services.Features.GlossaryEntryType.DTO;
using Brivitro.Repository.Services.Features.GlossaryTermType.DTO;
using Brivitro.Repository.Services.Features.GlossaryTermType.Interfaces;
using Brivitro.Api.Attributes.Admin;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.GlossaryEntryType
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class GlossaryTermTypesController : ControllerBase
    {
        private readonly IGlossaryTermTypesService typesService;

        public GlossaryTermTypesController(IGlossaryTermTypesService typesService)
        {
            this.typesService = typesService;
        }

        [ServiceFilter(typeof(AdminAttribute))]
        [HttpGet]
        public async Task<IActionResult> GetGlossaryTermTypesDataGrid([Required][FromQuery] SieveModel sieveModel, CancellationToken ct = default)
        {
            var result = await typesService.GetTypesWithTermCountDTOsDataGridAsync(sieveModel, ct);
            return Ok(result);
        }

        [ServiceFilter(typeof(AdminAttribute))]
        [HttpGet("count")]
        public async Task<IActionResult> GetGlossaryTermTypesDataGridCount([Required][FromQuery] SieveModel sieveModel, CancellationToken ct = default)
        {
            var result = await typesService.GetTypesWithTermCountDataGridCount(sieveModel, ct);
            return Ok(result);
        }

        [ServiceFilter(typeof(AdminAttribute))]
        [HttpPost]
        public async Task<IActionResult> Add([FromForm][Required] GlossaryTermTypeCreateDTO glossaryEntryTypeCreateDTO, CancellationToken cancellationToken = default)
        {
            var typeId = await typesService.CreateGlossaryTermTypeAsync(glossaryEntryTypeCreateDTO, cancellationToken);
            // The new type's id comes back in the body of a 200 response.
            return Ok(typeId);
        }

        [HttpPost("patch")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> Patch([FromForm][Required] GlossaryTermTypePatchDTO glossaryEntryTypePatchDTO, CancellationToken cancellationToken = default)
        {
            await typesService.PatchGlossaryTermTypeAsync(glossaryEntryTypePatchDTO, cancellationToken);
            return Ok();
        }

        [ServiceFilter(typeof(AdminAttribute))]
        [HttpPost("delete/{id}")]
        public async Task<IActionResult> Delete([FromRoute][Range(1, int.MaxValue)] int id, CancellationToken cancellationToken = default)
        {
            // Range(1, int.MaxValue) makes ASP.NET Core mark zero or negative ids invalid, and
            // [ApiController] then answers 400 without calling the service.
            await typesService.DeleteGlossaryTermTypeAsync(id, cancellationToken);
            // Unlike Add and Patch, success here is a 204 with no body.
            return NoContent();
        }
    }
}
