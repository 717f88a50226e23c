/*
 * Exposes read-only HTTP GET endpoints that return tooltip data for twelve kinds of objects, each
 * addressed by an integer id in the URL. Every action follows the same path. The route supplies
 * objectId, the action wraps it in a query specific to that kind, sends the query through MediatR
 * to its handler, and turns the returned result into an HTTP response with 200 as the success
 * status. The only shared state is the mediator injected through the constructor, so the actions
 * are independent and can be called in any order.
 */
#nullable enable
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Tooltips.Queries.GetAreaTooltip;
using Brivitro.Application.Features.Tooltips.Queries.GetColumnTooltip;
using Brivitro.Application.Features.Tooltips.Queries.GetDatabaseTooltip;
using Brivitro.Application.Features.Tooltips.Queries.GetDomainTooltip;
using Brivitro.Application.Features.Tooltips.Queries.GetGlossaryTooltip;
using Brivitro.Application.Features.Tooltips.Queries.GetLookupTooltip;
using Brivitro.Application.Features.Tooltips.Queries.GetParameterTooltip;
using Brivitro.Application.Features.Tooltips.Queries.GetProcedureTooltip;
using Brivitro.Application.Features.Tooltips.Queries.GetReportEntityTooltip;
using Brivitro.Application.Features.Tooltips.Queries.GetTablesEntityTooltip;
using Brivitro.Application.Features.Tooltips.Queries.GetTermTooltip;
using Brivitro.Application.Features.Tooltips.Queries.GetTriggerTooltip;
using Brivitro.Persistence.Common.Errors;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.Tooltips
{
    /// <summary>
    /// Authorization applies to every action in the class, so the framework rejects an
    /// unauthenticated request before any query is built. The base route resolves to api/Tooltips,
    /// which prefixes every action route below.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class TooltipsController : Brivitro.Api.Controllers.Api.Base.ControllerBase
    {
        /// <summary>
        /// Set once in the constructor and used by every action to dispatch its query; the
        /// controller holds no other state.
        /// </summary>
        private IMediator _mediator;
        /// <summary>
        /// The container supplies the mediator when ASP.NET Core creates the controller, which by
        /// default happens once per request.
        /// </summary>
        public TooltipsController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The int constraint means a non-numeric segment, or a number outside the Int32 range,
        /// does not match this route and the action never runs. For example, database/42 reaches
        /// the action with objectId 42, while database/abc does not. The ProducesResponseType
        /// attributes describe the API for documentation only and do not enforce status codes.
        /// </summary>
        [HttpGet("database/{objectId:int}")]
        [ProducesResponseType(typeof(GetDatabaseTooltipQueryResponse), 200)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 403)]
        public async Task<IActionResult> GetDatabaseTooltip([FromRoute] int objectId, CancellationToken cancellationToken = default)
        {
            // The action does not reject zero or negative ids; any such check is left to the
            // query's handler.
            var query = new GetDatabaseTooltipQuery(objectId);
            // MVC binds the cancellation token to the request's abort signal, so passing it on
            // lets the handler stop work when the client disconnects.
            var result = await _mediator.Send(query, cancellationToken);
            // OK is the status used for a successful result; how a failed result maps to the 404
            // or 403 listed above is decided inside the ToActionResult extension.
            return result.ToActionResult(HttpStatusCode.OK);
        }

        [HttpGet("glossary/{objectId:int}")]
        [ProducesResponseType(typeof(GetGlossaryTooltipQueryResponse), 200)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 403)]
        public async Task<IActionResult> GetGlossaryTooltip([FromRoute] int objectId, CancellationToken cancellationToken = default)
        {
            // Same flow as the database endpoint: the id from glossary/{id} becomes the query's
            // only argument.
            var query = new GetGlossaryTooltipQuery(objectId);
            var result = await _mediator.Send(query, cancellationToken);
            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// The URL segment is tableEntity while the query type uses the plural Tables. Clients call
        /// the route text, so renaming the method or query leaves the URL unchanged.
        /// </summary>
        [HttpGet("tableEntity/{objectId:int}")]
        [ProducesResponseType(typeof(GetTablesEntityTooltipQueryResponse), 200)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 403)]
        public async Task<IActionResult> GetTablesEntityTooltip([FromRoute] int objectId, CancellationToken cancellationToken = default)
        {
            var query = new GetTablesEntityTooltipQuery(objectId);
            var result = await _mediator.Send(query, cancellationToken);
            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// column/{id} maps straight to GetColumnTooltipQuery, with the id passed through
        /// untouched.
        /// </summary>
        [HttpGet("column/{objectId:int}")]
        [ProducesResponseType(typeof(GetColumnTooltipQueryResponse), 200)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 403)]
        public async Task<IActionResult> GetColumnTooltip([FromRoute] int objectId, CancellationToken cancellationToken = default)
        {
            var query = new GetColumnTooltipQuery(objectId);
            var result = await _mediator.Send(query, cancellationToken);
            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// term/{id} builds a GetTermTooltipQuery; the response shape on success is whatever its
        /// handler returns.
        /// </summary>
        [HttpGet("term/{objectId:int}")]
        [ProducesResponseType(typeof(GetTermTooltipQueryResponse), 200)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 403)]
        public async Task<IActionResult> GetTermTooltip([FromRoute] int objectId, CancellationToken cancellationToken = default)
        {
            var query = new GetTermTooltipQuery(objectId);
            var result = await _mediator.Send(query, cancellationToken);
            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// The action is named GetReportingEntityTooltip, but the route segment is reportEntity and
        /// the query is GetReportEntityTooltipQuery; clients see only the segment.
        /// </summary>
        [HttpGet("reportEntity/{objectId:int}")]
        [ProducesResponseType(typeof(GetReportEntityTooltipQueryResponse), 200)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 403)]
        public async Task<IActionResult> GetReportingEntityTooltip([FromRoute] int objectId, CancellationToken cancellationToken = default)
        {
            var query = new GetReportEntityTooltipQuery(objectId);
            var result = await _mediator.Send(query, cancellationToken);
            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// lookup/{id} follows the same pattern, and the lookup handler alone decides whether an id
        /// exists.
        /// </summary>
        [HttpGet("lookup/{objectId:int}")]
        [ProducesResponseType(typeof(GetLookupTooltipQueryResponse), 200)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 403)]
        public async Task<IActionResult> GetLookupTooltip([FromRoute] int objectId, CancellationToken cancellationToken = default)
        {
            var query = new GetLookupTooltipQuery(objectId);
            var result = await _mediator.Send(query, cancellationToken);
            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// area/{id} sends a GetAreaTooltipQuery carrying only the id.
        /// </summary>
        [HttpGet("area/{objectId:int}")]
        [ProducesResponseType(typeof(GetAreaTooltipQueryResponse), 200)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 403)]
        public async Task<IActionResult> GetAreaTooltip([FromRoute] int objectId, CancellationToken cancellationToken = default)
        {
            var query = new GetAreaTooltipQuery(objectId);
            var result = await _mediator.Send(query, cancellationToken);
            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// domain/{id} sends a GetDomainTooltipQuery carrying only the id.
        /// </summary>
        [HttpGet("domain/{objectId:int}")]
        [ProducesResponseType(typeof(GetDomainTooltipQueryResponse), 200)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 403)]
        public async Task<IActionResult> GetDomainTooltip([FromRoute] int objectId, CancellationToken cancellationToken = default)
        {
            var query = new GetDomainTooltipQuery(objectId);
            var result = await _mediator.Send(query, cancellationToken);
            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// The segment is procedureEntity although the action and query drop the Entity suffix, so
        /// a request to procedure/5 would not match this route.
        /// </summary>
        [HttpGet("procedureEntity/{objectId:int}")]
        [ProducesResponseType(typeof(GetProcedureTooltipQueryResponse), 200)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 403)]
        public async Task<IActionResult> GetProcedureTooltip([FromRoute] int objectId, CancellationToken cancellationToken = default)
        {
            var query = new GetProcedureTooltipQuery(objectId);
            var result = await _mediator.Send(query, cancellationToken);
            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// trigger/{id} builds a GetTriggerTooltipQuery; as with every action here, the token and
        /// id are forwarded unchanged.
        /// </summary>
        [HttpGet("trigger/{objectId:int}")]
        [ProducesResponseType(typeof(GetTriggerTooltipQueryResponse), 200)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 403)]
        public async Task<IActionResult> GetTriggerTooltip([FromRoute] int objectId, CancellationToken cancellationToken = default)
        {
            var query = new GetTriggerTooltipQuery(objectId);
            var result = await _mediator.Send(query, cancellationToken);
            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// parameter/{id} is the last endpoint and has the same shape: build the query, send it,
        /// and convert the result with 200 as the success status.
        /// </summary>
        [HttpGet("parameter/{objectId:int}")]
        [ProducesResponseType(typeof(GetParameterTooltipQueryResponse), 200)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 404)]
        [ProducesResponseType(typeof(IEnumerable<ApplicationError>), 403)]
        public async Task<IActionResult> GetParameterTooltip([FromRoute] int objectId, CancellationToken cancellationToken = default)
        {
            var query = new GetParameterTooltipQuery(objectId);
            var result = await _mediator.Send(query, cancellationToken);
            return result.ToActionResult(HttpStatusCode.OK);
        }
    }
}
