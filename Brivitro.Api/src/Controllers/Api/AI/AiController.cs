/*
 * HTTP endpoints for AI description engines. Each action passes its arguments to IAiService and
 * wraps the result in 200 OK. Every action needs an authenticated user. Listing platforms and
 * engine configurations, and adding, updating or deleting engines, also pass the AdminAttribute
 * service filter. Generating a description passes its own permission filter.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Attributes.Admin;
using Brivitro.Api.Attributes.AIDescriptionGeneratePermission;
using Brivitro.LLMs.AIAutodocumentation.Models;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.AI.Interfaces;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.AI;

/// <summary>
/// [controller] resolves to "Ai", so the routes are api/Ai/get-engines and the like.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class AiController : Controller
{
    private readonly IAiService service;

    public AiController(IAiService service)
    {
        this.service = service;
    }

    /// <summary>
    /// This engine listing has no admin filter, unlike get-engine-configurations, so any signed-in
    /// user can read it.
    /// </summary>
    [ProducesResponseType(typeof(IEnumerable<EngineDTO>), StatusCodes.Status200OK)]
    [HttpGet("get-engines")]
    public async Task<IActionResult> GetEngines(CancellationToken ct = default)
    {
        var result = await this.service.GetEngines(ct);
        return Ok(result);
    }

    [ProducesResponseType(StatusCodes.Status200OK)]
    [HttpGet("get-available-ai-platforms")]
    [ServiceFilter(typeof(AdminAttribute))]
    public IActionResult GetAvailableAIPlatforms()
    {
        var result = this.service.GetAvailableAIPlatforms();
        return Ok(result);
    }

    /// <summary>
    /// No admin or permission filter applies here. The command is bound from a JSON body, and no
    /// cancellation token is passed to the service.
    /// </summary>
    [ProducesResponseType(StatusCodes.Status200OK)]
    [HttpPost("put-ai-descriptions")]
    public async Task<IActionResult> PutAiDescriptions([FromBody] PutAiDescriptionCommand command)
    {
        await this.service.PutAiDescriptions(command);
        return Ok();
    }

    /// <summary>
    /// The id, object class and engine id come from the query string. The object class binds from
    /// the enum's name or its number.
    /// </summary>
    [ProducesResponseType(StatusCodes.Status200OK)]
    [HttpGet("generate-ai-description")]
    [ServiceFilter(typeof(GenerateAIDescriptionPermissionAttribute))]
    public async Task<IActionResult> GenerateAiDescriptions([FromQuery] int id, [FromQuery] SharedObjectTypeEnum.ObjectType objectClass, [FromQuery] int engineId, CancellationToken ct = default)
    {
        var result = await this.service.GenerateAiDescription(id, objectClass, engineId, ct);
        return Ok(result);
    }

    [ProducesResponseType(typeof(IEnumerable<EngineDTO>), StatusCodes.Status200OK)]
    [HttpGet("get-engine-configurations")]
    [ServiceFilter(typeof(AdminAttribute))]
    public async Task<IActionResult> GetEngineConfigurations(CancellationToken ct = default)
    {
        var result = await this.service.GetEngineConfigurations(ct);
        return Ok(result);
    }

    /// <summary>
    /// The engine is bound from form fields, not JSON. Whatever the service returns is sent back in
    /// the body.
    /// </summary>
    [ProducesResponseType(StatusCodes.Status200OK)]
    [HttpPost("add-engine")]
    [ServiceFilter(typeof(AdminAttribute))]
    public async Task<IActionResult> AddEngine([FromForm][Required] EngineDTO engine)
    {
        var result = await this.service.AddEngine(engine);
        return Ok(result);
    }

    /// <summary>
    /// Returns an empty 200 unless the service throws.
    /// </summary>
    [ProducesResponseType(StatusCodes.Status200OK)]
    [HttpPost("update-engine")]
    [ServiceFilter(typeof(AdminAttribute))]
    public async Task<IActionResult> UpdateEngine([FromForm][Required] EngineDTO engine)
    {
        await this.service.UpdateEngine(engine);
        return Ok();
    }

    /// <summary>
    /// A negative id fails the Range check, and [ApiController] then answers 400 automatically,
    /// before the service is called.
    /// </summary>
    [ProducesResponseType(StatusCodes.Status200OK)]
    [HttpPost("{id}/delete")]
    [ServiceFilter(typeof(AdminAttribute))]
    public async Task<IActionResult> Delete([Range(0, int.MaxValue)] int id)
    {
        await this.service.Delete(id);
        return Ok();
    }
}
