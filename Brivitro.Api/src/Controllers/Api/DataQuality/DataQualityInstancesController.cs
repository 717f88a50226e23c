/*
 * Serves HTTP endpoints under api/data-quality for listing and counting data quality instances,
 * for creating, updating, enabling and deleting both standard and custom instances, for reading
 * failed rows and their count, and for listing supported database types. Each action binds one
 * request object from the query string, body or route and forwards it unchanged through MediatR to
 * its handler. It then turns the handler's result into a response with ToActionResult, passing the
 * status to use on success. The only state is the injected mediator, and no action relies on
 * another having been called first.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataQuality.Columns.Queries.Common.Models;
using Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualityInstanceCount;
using Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualityInstances;
using Brivitro.Application.Features.DataQuality.Columns.Queries.GetDataQualitySupportedDatabaseTypes;
using Brivitro.Application.Features.DataQuality.Instances.Commands.CreateDataQualityCustomInstance;
using Brivitro.Application.Features.DataQuality.Instances.Commands.CreateDataQualityInstance;
using Brivitro.Application.Features.DataQuality.Instances.Commands.EnableDataQualityCustomInstance;
using Brivitro.Application.Features.DataQuality.Instances.Commands.EnableDataQualityInstance;
using Brivitro.Application.Features.DataQuality.Instances.Commands.DeleteDataQualityCustomInstance;
using Brivitro.Application.Features.DataQuality.Instances.Commands.DeleteDataQualityInstance;
using Brivitro.Application.Features.DataQuality.Instances.Commands.UpdateDataQualityCustomInstance;
using Brivitro.Application.Features.DataQuality.Instances.Commands.UpdateDataQualityInstance;
using Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRowCount;
using Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRows;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.DataQuality;

/// <summary>
/// All handlers return a result object that ToActionResult converts; the status code given covers
/// only the success case.
/// </summary>
[Authorize]
[ApiController]
[Route("api/data-quality")]
public class DataQualityInstancesController : ControllerBase
{
    /// <summary>
    /// The mediator is the single route from the actions to the application layer; no action
    /// reaches persistence directly.
    /// </summary>
    private readonly IMediator _mediator;

    /// <summary>
    /// ASP.NET Core builds a controller for each request and resolves IMediator from dependency
    /// injection, so a missing MediatR registration fails on every route here.
    /// </summary>
    public DataQualityInstancesController(IMediator mediator)
    {
        _mediator = mediator;
    }

    #region Get
    /// <summary>
    /// Because the class has [ApiController], a query object that fails model validation gets an
    /// automatic 400 before this body runs. Such a 400 does not come from the handler.
    /// </summary>
    [HttpGet("instances")]
    [ProducesResponseType(typeof(CollectionResponse<DataQualityColumnInstance>), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.BadRequest)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.NotFound)]
    public async Task<IActionResult> GetDataQualityInstances([FromQuery] GetDataQualityInstancesQuery query, CancellationToken cancellationToken)
    {
        // MediatR sends the query to the handler registered for its type. The request's
        // cancellation token goes with it, so an aborted client request can stop the work.
        var result = await _mediator.Send(query, cancellationToken);

        // Status 200 applies only when the result is a success; failures are mapped by
        // ToActionResult, and the attributes list 400 and 404 for them.
        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// The literal segment "count" means this route cannot clash with the instance routes, which
    /// all sit under the singular "instance" prefix.
    /// </summary>
    [HttpGet("instances/count")]
    [ProducesResponseType(typeof(int), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.BadRequest)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.NotFound)]
    public async Task<IActionResult> GetDataQualityInstanceCount([FromQuery] GetDataQualityInstanceCountQuery query, CancellationToken cancellationToken)
    {
        // The count is computed by its own handler, separately from the list, so a client paging
        // the list can read the total without fetching rows.
        var result = await _mediator.Send(query, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #region Create / Delete / Update / Enable
    /// <summary>
    /// The standard and custom create routes differ only in path and command type; each command
    /// reaches its own handler.
    /// </summary>
    [HttpPost("instance")]
    [ProducesResponseType(typeof(int), (int)HttpStatusCode.Created)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.BadRequest)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.NotFound)]
    public async Task<IActionResult> CreateDataQualityInstance([FromBody] CreateDataQualityInstanceCommand command, CancellationToken cancellationToken)
{
        // The body has already been bound and validated by this point, so the handler sees a
        // complete command object.
        var result = await _mediator.Send(command, cancellationToken);

        // Success returns 201 with the new instance id as an int, with no Location header.
        return result.ToActionResult(HttpStatusCode.Created);
    }

    /// <summary>
    /// This mirrors the standard create action but uses the custom-instance command and path.
    /// </summary>
    [HttpPost("custom-instance")]
    [ProducesResponseType(typeof(int), (int)HttpStatusCode.Created)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.BadRequest)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.NotFound)]
    public async Task<IActionResult> CreateDataQualityCustomInstance([FromBody] CreateDataQualityCustomInstanceCommand command, CancellationToken cancellationToken)
    {
        // It returns 201 on success, like the standard create.
        var result = await _mediator.Send(command, cancellationToken);

        return result.ToActionResult(HttpStatusCode.Created);
    }

    /// <summary>
    /// The route constraint :int sends non-integer ids to 404 before binding. The command is
    /// bound from the route, so instanceId is filled from the route value.
    /// </summary>
    [HttpPost("instance/{instanceId:int}/delete")]
    [ProducesResponseType(typeof(void), (int)HttpStatusCode.NoContent)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.BadRequest)]
    public async Task<IActionResult> DeleteDataQualityInstance([FromRoute] DeleteDataQualityInstanceCommand command, CancellationToken cancellationToken)
    {
        // With the :int constraint, an id such as 3000000000 does not parse as an int, so the
        // route never matches and the caller gets 404 instead of reaching this line.
        var result = await _mediator.Send(command, cancellationToken);

        // 204 carries no body, so a client learns of a successful delete only from the status.
        return result.ToActionResult(HttpStatusCode.NoContent);
    }

    /// <summary>
    /// This action shares its C# name with the standard delete. The overload compiles because the
    /// parameter types differ, and the two are routed by template, not by name.
    /// </summary>
    [HttpPost("custom-instance/{instanceId:int}/delete")]
    [ProducesResponseType(typeof(void), (int)HttpStatusCode.NoContent)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.BadRequest)]
    public async Task<IActionResult> DeleteDataQualityInstance([FromRoute] DeleteDataQualityCustomInstanceCommand command, CancellationToken cancellationToken)
    {
        // The custom delete command reaches its own handler, separate from the standard delete.
        var result = await _mediator.Send(command, cancellationToken);

        return result.ToActionResult(HttpStatusCode.NoContent);
    }

    /// <summary>
    /// The update endpoints take the instance id in the body, not the route, unlike delete and
    /// enable.
    /// </summary>
    [HttpPost("instance/update")]
    [ProducesResponseType(typeof(void), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.BadRequest)]
    public async Task<IActionResult> UpdateDataQualityInstance([FromBody] UpdateDataQualityInstanceCommand command, CancellationToken cancellationToken)
    {
        // Validation failures in the body yield 400 before the send; the declared 200 has no
        // response body type.
        var result = await _mediator.Send(command, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    [HttpPost("custom-instance/update")]
    [ProducesResponseType(typeof(void), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.BadRequest)]
    public async Task<IActionResult> UpdateDataQualityCustomInstance([FromBody] UpdateDataQualityCustomInstanceCommand command, CancellationToken cancellationToken)
    {
        // This is the custom counterpart of the standard update, also bound from the body.
        var result = await _mediator.Send(command, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// Enable uses POST with the id in the route; it is bound the same way as delete.
    /// </summary>
    [HttpPost("instance/{instanceId:int}/enable")]
    [ProducesResponseType(typeof(void), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.BadRequest)]
    public async Task<IActionResult> EnableDataQualityInstance([FromRoute] EnableDataQualityInstanceCommand command, CancellationToken cancellationToken)
    {
        // Enable is idempotent only if the handler makes it so; this action forwards every call
        // regardless of current state.
        var result = await _mediator.Send(command, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// The C# name puts "Custom" in a different position than the other custom actions, but routing
    /// uses only the template, so the name has no effect on the URL.
    /// </summary>
    [HttpPost("custom-instance/{instanceId:int}/enable")]
    [ProducesResponseType(typeof(void), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.BadRequest)]
    public async Task<IActionResult> EnableCustomDataQualityInstance([FromRoute] EnableDataQualityCustomInstanceCommand command, CancellationToken cancellationToken)
    {
        // The custom enable command goes to its own handler, as with the other custom actions.
        var result = await _mediator.Send(command, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #region Failed Rows
    /// <summary>
    /// instanceId appears in the route while the query is bound with [FromQuery]. The route value
    /// fills the query's instanceId property only if the names match.
    /// </summary>
    [HttpGet("instance/{instanceId:int}/failed-rows")]
    [ProducesResponseType(typeof(CollectionResponse<GetDataQualityFailedRowsResponse>), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.BadRequest)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.NotFound)]
    public async Task<IActionResult> GetFailedRows([FromQuery] GetDataQualityFailedRowsQuery query, CancellationToken cancellationToken)
    {
        // Paging or filtering values, if the query type has them, come from the query string
        // alongside the route id.
        var result = await _mediator.Send(query, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }

    /// <summary>
    /// The declared 200 type is the same collection as the rows endpoint, even though this returns
    /// a count.
    /// </summary>
    [HttpGet("instance/{instanceId:int}/failed-rows/count")]
    [ProducesResponseType(typeof(CollectionResponse<GetDataQualityFailedRowsResponse>), (int)HttpStatusCode.OK)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.BadRequest)]
    [ProducesResponseType(typeof(IEnumerable<ApplicationError>), (int)HttpStatusCode.NotFound)]
    public async Task<IActionResult> GetFailedRowCount([FromQuery] GetDataQualityFailedRowCountQuery query, CancellationToken cancellationToken)
    {
        // This action is routed separately from failed-rows by the trailing "count" segment, so
        // both can share the instanceId prefix.
        var result = await _mediator.Send(query, cancellationToken);

        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion

    #region Others
    /// <summary>
    /// Takes no input; the query object is built here.
    /// </summary>
    [HttpGet("supported-database-types")]
    [ProducesResponseType(typeof(CollectionResponse<string>), (int)HttpStatusCode.OK)]
    public async Task<IActionResult> GetSupportedDatabaseTypes(CancellationToken cancellationToken)
    {
        // A new empty query is created for each call because the endpoint binds nothing from the
        // request.
        var query = new GetDataQualitySupportedDatabaseTypesQuery();
        // Only cancellation flows in from the caller here.
        var result = await _mediator.Send(query, cancellationToken);

        // No error statuses are declared for this route, though ToActionResult still maps any
        // failure result the handler returns.
        return result.ToActionResult(HttpStatusCode.OK);
    }
    #endregion
}
