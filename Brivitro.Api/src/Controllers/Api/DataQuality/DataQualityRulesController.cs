/*
 * Serves data quality rule lookups under api/data-quality: listing and counting rules, fetching
 * one rule by numeric id, building rule queries from a posted body, and looking up definition
 * placeholders, field names, libraries and dimensions. Each action binds its request object from
 * the query string, route or body and sends it through MediatR to the handler registered for that
 * request type. It then turns the handler's result into an HTTP response with 200 as the success
 * status. The injected mediator is the only state the actions share.
 */
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataQuality._Common.Models;
using Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityFieldName;
using Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRule;
using Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleCount;
using Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleDefinitionPlaceholder;
using Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleDimensions;
using Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleLibraries;
using Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleQueries;
using Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRules;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Features.DataQuality.Rules.Models;
using Brivitro.Public.Models.Public.v1.Common;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.DataQuality;

/// <summary>
/// [Authorize] on the class covers every action, so each route needs an authenticated caller under
/// the default policy before binding or dispatch. [ApiController] requires attribute routing and,
/// by default, answers invalid model state with 400 before the action body runs.
/// </summary>
[Authorize]
[ApiController]
[Route("api/data-quality")]
public class DataQualityRulesController : ControllerBase
{
    /// <summary>
    /// Set once by the constructor and used by every action to dispatch its request, so the
    /// controller keeps no per-request data of its own.
    /// </summary>
    private readonly IMediator mediator;

    public DataQualityRulesController(IMediator mediator)
    {
        this.mediator = mediator;
    }

    /// <summary>
    /// ProducesResponseType attributes only describe responses for API documentation and do not
    /// change what is returned. [FromQuery] fills the query object's properties from query-string
    /// parameters.
    /// </summary>
    [HttpGet("rules")]
    [ProducesResponseType(typeof(CollectionResponse<DataQualityDefinition>), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualityRules([FromQuery] GetDataQualityRulesQuery query, CancellationToken cancellationToken)
    {
        // MediatR chooses the handler by the request's type. The framework cancels the token when
        // the client aborts, so the handler can stop early.
        var result = await mediator.Send(query, cancellationToken);
        // OK is the status used for a successful result; how a failed result becomes one of the
        // declared 400 or 404 ApplicationError lists is left to the ToActionResult extension.
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("rules/count")]
    [ProducesResponseType(typeof(int), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualityRuleCount([FromQuery] GetDataQualityRuleCountQuery query, CancellationToken cancellationToken)
    {
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// The int constraint lets only a numeric segment match, so rule/42 reaches this action while
    /// rule/libraries or rule/field-name go to their literal routes. [FromRoute] fills the query
    /// object from route values such as ruleId.
    /// </summary>
    [HttpGet("rule/{ruleId:int}")]
    [ProducesResponseType(typeof(DataQualityDetailedRule), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDataQualityRule([FromRoute] GetDataQualityRuleQuery query, CancellationToken cancellationToken)
    {
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// This is the only action here that reads the request body: [FromBody] deserializes the
    /// request object from the body instead of the query string.
    /// </summary>
    [HttpPost("rule/query")]
    [ProducesResponseType(typeof(GetDataQualityRuleQueriesResponse), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetRuleQuery([FromBody] GetDataQualityRuleQueriesQuery query, CancellationToken cancellationToken)
    {
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("rule/definition-placeholders")]
    [ProducesResponseType(typeof(GetDataQualityRuleDefinitionPlaceholderQueryResponse), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetDefinitionPlaceholders([FromQuery] GetDataQualityRuleDefinitionPlaceholderQuery query, CancellationToken cancellationToken)
    {
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("rule/field-name")]
    [ProducesResponseType(typeof(string), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
    public async Task<IActionResult> GetRuleFieldName([FromQuery] GetDataQualityFieldNameQuery query, CancellationToken cancellationToken)
    {
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Unlike the other actions in this controller, libraries and dimensions declare no 404
    /// response, only 200 with a string collection or 400.
    /// </summary>
    [HttpGet("rule/libraries")]
    [ProducesResponseType(typeof(CollectionResponse<string>), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    public async Task<IActionResult> GetRuleLibraries([FromQuery] GetDataQualityRuleLibrariesQuery query, CancellationToken cancellationToken)
    {
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("rule/dimensions")]
    [ProducesResponseType(typeof(CollectionResponse<string>), 200)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 400)]
    public async Task<IActionResult> GetRuleDimensions([FromQuery] GetDataQualityRuleDimensionsQuery query, CancellationToken cancellationToken)
    {
        var result = await mediator.Send(query, cancellationToken);
        return result.ToActionResult(HttpStatusCode.OK);
    }
}
