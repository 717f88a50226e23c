/*
 * Exposes the steward hub over HTTP under api/steward-hub. Every action builds or binds one
 * MediatR request, sends it through the injected mediator with the caller's cancellation token,
 * and turns the returned result into a response with ToActionResult. Read endpoints come in pairs:
 * a list route and a matching count route that take the same filter input, so a client can fetch
 * one page and the total separately. Business-domain and data-domain routes share the same query
 * and command types and differ only in the DomainTypeEnum value the controller supplies. Only the
 * business-domain routes also run the BusinessDomainsModuleAttribute service filter.
 */
using System.Net;
using Brivitro.Api.Attributes.Licenses;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.StewardHub.Commands.ApprovePKSuggestions;
using Brivitro.Application.Features.StewardHub.Commands.ApproveTermSuggestions;
using Brivitro.Application.Features.StewardHub.Commands.AssignUserCFToObjects;
using Brivitro.Application.Features.StewardHub.Commands.LinkObjectsToDomains;
using Brivitro.Application.Features.StewardHub.Commands.RefreshSuggestions;
using Brivitro.Application.Features.StewardHub.Commands.RejectPKSuggestions;
using Brivitro.Application.Features.StewardHub.Commands.RejectTermSuggestions;
using Brivitro.Application.Features.StewardHub.Models;
using Brivitro.Application.Features.StewardHub.Queries.GetColumnsForTermSuggestion;
using Brivitro.Application.Features.StewardHub.Queries.GetColumnsForTermSuggestionCount;
using Brivitro.Application.Features.StewardHub.Queries.GetObjectsWithUnassignedUserCF;
using Brivitro.Application.Features.StewardHub.Queries.GetObjectsWithUnassignedUserCFCount;
using Brivitro.Application.Features.StewardHub.Queries.GetPKSuggestions;
using Brivitro.Application.Features.StewardHub.Queries.GetPKSuggestionsCount;
using Brivitro.Application.Features.StewardHub.Queries.GetTablesWithoutPK;
using Brivitro.Application.Features.StewardHub.Queries.GetTablesWithoutPKCount;
using Brivitro.Application.Features.StewardHub.Queries.GetTermSuggestions;
using Brivitro.Application.Features.StewardHub.Queries.GetTermSuggestionsCount;
using Brivitro.Application.Features.StewardHub.Queries.GetUnlinkedObjectsToDomain;
using Brivitro.Application.Features.StewardHub.Queries.GetUnlinkedObjectsToDomainCount;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using DomainTypeEnum = Brivitro.CommonModels.Models.Features.Domains.DomainType.DomainTypeEnum;

namespace Brivitro.Api.Controllers.Api.StewardHub;

/// <summary>
/// Applies to every action in the controller, so each steward hub route requires an authorized
/// caller before any request reaches the mediator.
/// </summary>
[Authorize]
[Route("api/steward-hub")]
public class StewardHubController : Base.ControllerBase
{
    /// <summary>
    /// This is the controller's only dependency. No action reads data or changes state directly;
    /// each one delegates to whichever handler the mediator resolves for the request type.
    /// </summary>
    private readonly IMediator mediator;

    public StewardHubController(IMediator mediator)
    {
        this.mediator = mediator;
    }

    #region Queries

    #region Business Domains
    /// <summary>
    /// ServiceFilter resolves BusinessDomainsModuleAttribute from the dependency injection
    /// container, so that type must be registered there. The filter runs before the action body,
    /// which means the mediator is not called if the filter ends the request.
    /// </summary>
    [HttpGet("business-domains/unlinked-objects")]
    [ServiceFilter(typeof(BusinessDomainsModuleAttribute))]
    public async Task<IActionResult> GetUnlinkedObjectsToBusinessDomain([FromQuery] SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        // The domain type is fixed by the route rather than read from the request. The same query
        // type serves the data-domain route with DataDomain, so one handler covers both kinds of
        // domain.
        var result = await mediator.Send(new GetUnlinkedObjectsToDomainQuery(sieveModel, DomainTypeEnum.BusinessDomain), cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("business-domains/unlinked-objects/count")]
    [ServiceFilter(typeof(BusinessDomainsModuleAttribute))]
    public async Task<IActionResult> GetUnlinkedObjectsToBusinessDomainCount([FromQuery] SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        // This takes the same SieveModel as the list route, so a count taken with the same filters
        // should match the list's total before paging.
        var result = await mediator.Send(new GetUnlinkedObjectsToDomainCountQuery(sieveModel, DomainTypeEnum.BusinessDomain), cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #region Data Domains
    /// <summary>
    /// Mirrors the business-domain route, but it has no module filter, so it stays reachable
    /// without the business domains module filter.
    /// </summary>
    [HttpGet("data-domains/unlinked-objects")]
    public async Task<IActionResult> GetUnlinkedObjectsToDataDomain([FromQuery] SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new GetUnlinkedObjectsToDomainQuery(sieveModel, DomainTypeEnum.DataDomain), cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("data-domains/unlinked-objects/count")]
    public async Task<IActionResult> GetUnlinkedObjectsToDataDomainCount([FromQuery] SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new GetUnlinkedObjectsToDomainCountQuery(sieveModel, DomainTypeEnum.DataDomain), cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #region Data Roles
    /// <summary>
    /// The whole query object is bound from query string parameters, and the mediator handles it as
    /// sent, with no extra values added by the controller.
    /// </summary>
    [HttpGet("data-roles/{customFieldId}")]
    public async Task<IActionResult> GetObjectsUnassignedToUserCF([FromQuery] GetObjectsWithUnassignedUserCFQuery objectsWithUnassignedUserCFQuery, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(objectsWithUnassignedUserCFQuery, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// This is the count counterpart of the route above and takes the same kind of query object, so
    /// it should be called with the same parameters as the list.
    /// </summary>
    [HttpGet("data-roles/{customFieldId}/count")]
    public async Task<IActionResult> GetObjectsUnassignedToUserCFCount([FromQuery] GetObjectsWithUnassignedUserCFCountQuery objectsWithUnassignedUserCFCountQuery, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(objectsWithUnassignedUserCFCountQuery, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #region PK Suggestions
    /// <summary>
    /// The query is passed to the mediator unchanged. Any filtering or paging it carries is applied
    /// by its handler, not here.
    /// </summary>
    [HttpGet("data-model/pk-suggestions")]
    public async Task<IActionResult> GetPKSuggestions([FromQuery] GetPKSuggestionsQuery pkSuggesionsQuery, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(pkSuggesionsQuery, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("data-model/pk-suggestions/count")]
    public async Task<IActionResult> GetPKSuggestionsCount([FromQuery] GetPKSuggestionsCountQuery pkSuggesionsCountQuery, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(pkSuggesionsCountQuery, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    #endregion

    #region Tables Without PK
    /// <summary>
    /// The parameter name repeats the PK suggestions naming, but the bound type is
    /// GetTablesWithoutPKQuery, and that type decides which handler runs.
    /// </summary>
    [HttpGet("data-model/tables-without-pk")]
    public async Task<IActionResult> GetTablesWithoutPK([FromQuery] GetTablesWithoutPKQuery pkSuggesionsQuery, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(pkSuggesionsQuery, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("data-model/tables-without-pk/count")]
    public async Task<IActionResult> GetTablesWithoutPKCount([FromQuery] GetTablesWithoutPKCountQuery pkSuggesionsCountQuery, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(pkSuggesionsCountQuery, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #region Term Mappings
    /// <summary>
    /// Lists term suggestions. Its columns endpoints below take a suggestionId in the route for one
    /// suggestion's columns.
    /// </summary>
    [HttpGet("glossary/term-suggestions")]
    public async Task<IActionResult> GetTermSuggestions([FromQuery] GetTermSuggestionsQuery getTermSuggestionQuery, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(getTermSuggestionQuery, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpGet("glossary/term-suggestions/count")]
    public async Task<IActionResult> GetTermSuggestionsCount([FromQuery] GetTermSuggestionsCountQuery getTermSuggestionCountQuery, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(getTermSuggestionCountQuery, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// The route includes {suggestionId}, but the request object is bound with [FromQuery], so its
    /// properties come from query string parameters.
    /// </summary>
    [HttpGet("glossary/term-suggestions/{suggestionId}/columns")]
    public async Task<IActionResult> GetColumnForTermSuggestion([FromQuery] GetColumnsForTermSuggestionQuery getColumnsQuery, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(getColumnsQuery, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// The count counterpart of the columns list. It takes the same kind of query object as the
    /// route above.
    /// </summary>
    [HttpGet("glossary/term-suggestions/{suggestionId}/columns/count")]
    public async Task<IActionResult> GetColumnForTermSuggestionCount([FromQuery] GetColumnsForTermSuggestionCountQuery getColumnsCountQuery, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(getColumnsCountQuery, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #endregion

    #region Commands
    #region Generic
    /// <summary>
    /// Takes no body and no parameters. The command is built empty here, so its handler decides
    /// which suggestions to recompute.
    /// </summary>
    [HttpPost("refresh-suggestions")]
    public async Task<IActionResult> RefreshSuggestions(CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(new RefreshSuggestionsCommand(), cancellationToken);
        // This is the only command route that passes NoContent to ToActionResult. Every other
        // command route passes OK.
        return result.ToActionResult(HttpStatusCode.NoContent);
    }
    #endregion

    #region Data Roles
    /// <summary>
    /// The body is bound directly into the command type and forwarded unchanged, so its shape is
    /// whatever AssignUserCFToObjectsCommand declares.
    /// </summary>
    [HttpPost("data-roles/assign-user")]
    public async Task<IActionResult> AssignUserCFToObjects([FromBody] AssignUserCFToObjectsCommand command, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(command, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #region Business Domains
    /// <summary>
    /// Like the business-domain queries, linking goes through the BusinessDomainsModuleAttribute
    /// filter, so the data-domain link route below is not gated by it.
    /// </summary>
    [HttpPost("business-domains/link-objects")]
    [ServiceFilter(typeof(BusinessDomainsModuleAttribute))]
    public async Task<IActionResult> LinkObjectsToBusinessDomains([FromBody] LinkObjectsToDomainsModel linkObjectsToDomainsModel, CancellationToken cancellationToken = default)
    {
        // The body model carries only the object list and the container list, and the controller
        // adds the domain type. This lets one body shape serve both link routes, and a client
        // cannot link to the other domain type through this path.
        var linkObjectCommand = new LinkObjectsToDomainsCommand(linkObjectsToDomainsModel.ObjectList, linkObjectsToDomainsModel.LinkableContainerList, DomainTypeEnum.BusinessDomain);
        var result = await mediator.Send(linkObjectCommand, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #region Data Domains
    [HttpPost("data-domains/link-objects")]
    public async Task<IActionResult> LinkObjectsToDataDomains([FromBody] LinkObjectsToDomainsModel linkObjectsToDomainsModel, CancellationToken cancellationToken = default)
    {
        // Same as the business-domain link, except that DataDomain is passed, so the handler links
        // the objects to data domains.
        var linkObjectCommand = new LinkObjectsToDomainsCommand(linkObjectsToDomainsModel.ObjectList, linkObjectsToDomainsModel.LinkableContainerList, DomainTypeEnum.DataDomain);
        var result = await mediator.Send(linkObjectCommand, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #region PK Suggestions
    /// <summary>
    /// Approve and reject use separate command types sent to separate handlers, and each is bound
    /// straight from the body.
    /// </summary>
    [HttpPost("data-model/pk-suggestions/approve")]
    public async Task<IActionResult> ApprovePKSuggestions([FromBody] ApprovePKSuggestionsCommand command, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(command, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpPost("data-model/pk-suggestions/reject")]
    public async Task<IActionResult> RejectPKSuggestions([FromBody] RejectPKSuggestionsCommand command, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(command, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #region Term Mappings
    /// <summary>
    /// Within Term Mappings, reject is declared before approve, unlike the PK routes. Routing
    /// depends only on the URL, so this order does not matter.
    /// </summary>
    [HttpPost("glossary/term-suggestions/reject")]
    public async Task<IActionResult> RejectTermSuggestions([FromBody] RejectTermSuggestionsCommand command, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(command, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Forwards the body-bound approval command unchanged and passes OK to ToActionResult, like the
    /// PK approval route.
    /// </summary>
    [HttpPost("glossary/term-suggestions/approve")]
    public async Task<IActionResult> ApproveTermSuggestions([FromBody] ApproveTermSuggestionsCommand command, CancellationToken cancellationToken = default)
    {
        var result = await mediator.Send(command, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #endregion
}
