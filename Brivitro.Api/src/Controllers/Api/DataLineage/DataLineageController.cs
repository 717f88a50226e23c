/*
 * Serves the data lineage HTTP API under api/data-lineage, and every action needs an authenticated
 * caller because of the class-level Authorize. Actions come in two styles. Some bind a request
 * model, send it through MediatR and turn the returned result into a response with ToActionResult,
 * passing OK as the success status. Others build a query object themselves, call one of the three
 * lineage services directly and wrap whatever comes back in Ok. Only the direct-service actions
 * carry license and view-permission filters here. The controller keeps no state beyond its
 * injected dependencies, so its endpoints can be called in any order.
 */
using System.ComponentModel.DataAnnotations;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Api.Attributes.DocumentationViewPermission.DataLineage;
using Brivitro.Api.Attributes.DocumentationViewPermission.LineageView;
using Brivitro.Api.Attributes.Licenses;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.DataLineage.Commands.RefreshDataLineageCache;
using Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagram;
using Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagramInflow;
using Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagramOutflow;
using Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageFlowObjects;
using Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageFlowObjectsCount;
using Brivitro.Application.Features.DataLineage.Queries.GetElementFlowDetails;
using Brivitro.Application.Features.DataLineage.Queries.GetGlobalLineageDiagram;
using Brivitro.Application.Features.DataLineage.Queries.GetObjectFlowsDetails;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces;
using Brivitro.Repository.Services.Features.DataLineage.Interfaces;
using Brivitro.Repository.Services.Features.DataLineage.Models;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.DTO;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Interfaces;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Net;
using Sieve.Models;

namespace Brivitro.Api.Controllers.Api.DataLineage
{
    /// <summary>
    /// Raises the form value count limit above the framework default of 1024 for form-bound
    /// requests, which matters for the [FromForm] inflow and outflow actions whose requests carry
    /// lists of column ids.
    /// </summary>
    [ApiController]
    [Route("api/data-lineage")]
    [Authorize]
    [RequestFormLimits(ValueCountLimit = 5000)]
    public class DataLineageController : ControllerBase
    {
        /// <summary>
        /// The three services back the direct-service actions; mediator backs the rest.
        /// </summary>
        private readonly IDataLineageService dataLineageService;
        private readonly IColumnDataLineageService columnDataLineageService;
        private readonly IObjectDataLineageService objectDataLineageService;
        private readonly IMediator mediator;

        /// <summary>
        /// Stores the injected dependencies as given; nothing here checks them for null.
        /// </summary>
        public DataLineageController(IDataLineageService dataLineageService, IColumnDataLineageService columnDataLineageService, IObjectDataLineageService objectDataLineageService, IMediator mediator)
        {
            this.dataLineageService = dataLineageService;
            this.columnDataLineageService = columnDataLineageService;
            this.objectDataLineageService = objectDataLineageService;
            this.mediator = mediator;
        }

        /// <summary>
        /// The global diagram takes no input, so an empty query is sent.
        /// </summary>
        [HttpGet("global")]
        public async Task<IActionResult> GetGlobalDataLineageDiagramData(CancellationToken cancellationToken = default)
        {
            var result = await mediator.Send(
                new GetGlobalLineageDiagramQuery(), 
                cancellationToken);
            
            return result.ToActionResult(HttpStatusCode.OK);
        }
        
        /// <summary>
        /// [FromRoute] binds the whole query object from route values, so its property names must
        /// match the dataSourceType and dataSourceId segments for binding to fill them.
        /// </summary>
        [HttpGet("datasource/{dataSourceType}/{dataSourceId}")]
        public async Task<IActionResult> GetDatabaseDataLineageDiagramData([FromRoute] 
            GetDataSourceLineageDiagramQuery query,
            CancellationToken cancellationToken = default)
        {
            var result = await mediator.Send(
                query,
                cancellationToken);
            
            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// The cast in the return is needed because ActionResult&lt;T&gt; converts implicitly only
        /// from ActionResult or T, and C# allows no user-defined conversion from the IActionResult
        /// interface that ToActionResult returns.
        /// </summary>
        [HttpPost("datasource/inflow")]
        public async Task<ActionResult<DataLineageDiagramDTO>> GetDataSourceInflowDataLineageDiagramData([FromBody] 
            GetDataSourceLineageDiagramInflowQuery query,
            CancellationToken cancellationToken = default)
        {
            var result = await mediator.Send(
                query,
                cancellationToken);
            
            // Like the other MediatR endpoints, this goes through ToActionResult, so a failed
            // result maps to its error status here.
            return (ActionResult)result.ToActionResult(HttpStatusCode.OK);
        }

        [HttpPost("datasource/outflow")]
        public async Task<ActionResult<DataLineageDiagramDTO>> GetDataSourceOutflowDataLineageDiagramData([FromBody] 
            GetDataSourceLineageDiagramOutflowQuery query,
            CancellationToken cancellationToken = default)
        {
            var result = await mediator.Send(
                query,
                cancellationToken);
            
            // Goes through ToActionResult the same way as the inflow endpoint, so a failed result
            // sets the status code.
            return (ActionResult)result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// Filters come from the JSON body, while Sieve paging, sorting and filtering come from the
        /// query string.
        /// </summary>
        [HttpPost("datasource/flow-objects")]
        public async Task<IActionResult> GetDataSourceLineageFlowObjects([FromBody]
            GetDataSourceLineageFlowObjectsQuery query, [FromQuery] SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            // Copies the query-string Sieve model onto the body-bound query before sending,
            // overwriting any value the body bound for that property, so the handler sees the
            // URL's paging and sorting.
            query.SieveModel = sieveModel;
            var result = await mediator.Send(
                query,
                cancellationToken);

            return result.ToActionResult(HttpStatusCode.OK);
        }
        
        [HttpPost("datasource/flow-objects/count")]
        public async Task<IActionResult> GetDataSourceLineageFlowObjectsCount([FromBody]
            GetDataSourceLineageFlowObjectsCountQuery query, [FromQuery] SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            // Same merge as the flow-objects list, so a count request can use the same
            // query-string Sieve parameters as the list it counts.
            query.SieveModel = sieveModel;
            var result = await mediator.Send(
                query,
                cancellationToken);

            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// ServiceFilter resolves each filter from dependency injection, so both filter types must
        /// be registered or the request fails when the filter is created.
        /// </summary>
        [ServiceFilter(typeof(DataLineageLicenseAttribute))]
        [ServiceFilter(typeof(DataLineageViewPermissionAttribute))]
        [HttpGet("{objectClass}/{id}/object-level")]
        public async Task<ActionResult<DataLineageDiagramDTO>> GetDataLineageDiagramData(
            string objectClass, int id, [FromQuery] int? depth, [FromQuery] bool? getInflow = true, [FromQuery] bool? getOutflow = true, CancellationToken ct = default)
        {
            // getInflow and getOutflow default to true when omitted, while depth stays null unless
            // supplied; all of them are passed through unchanged.
            var request = new GetObjectDataQuery(id, objectClass, depth, getInflow, getOutflow);
            var result = await dataLineageService.GetObjectDataLineageDiagram(request, ct);
            
            // The service result is returned as 200 directly; unlike the MediatR actions there is
            // no result-to-status mapping here.
            return Ok(result);
        }
        
        /// <summary>
        /// Access here is checked by the area permission filter rather than the lineage one.
        /// includeNestedAreas is a plain bool, so leaving it out of the query binds false.
        /// </summary>
        [ServiceFilter(typeof(DataLineageLicenseAttribute))]
        [ServiceFilter(typeof(AreaViewPermissionAttribute))]
        [HttpGet("area/{areaId}/object-level")]
        public async Task<ActionResult<DataLineageDiagramDTO>> GetAreaDataLineageDiagramData(
            int areaId, [FromQuery] int? depth, [FromQuery] bool includeNestedAreas, CancellationToken ct = default)
        {
            var result = await dataLineageService.GetAreaDataLineageDiagram(areaId, depth,
                includeNestedAreas, ct);
            
            return Ok(result);
        }
        
        [ServiceFilter(typeof(DataLineageLicenseAttribute))]
        [ServiceFilter(typeof(DomainViewPermissionAttribute))]
        [HttpGet("domain/{id}/object-level")]
        public async Task<ActionResult<DataLineageDiagramDTO>> GetDomainDataLineageDiagramData(
            int id, [FromQuery] int? depth, [FromQuery] bool includeNestedAreas, CancellationToken ct = default)
        {
            // Mirrors the area action, with the domain permission filter and the domain id in
            // place of the area id.
            var result = await dataLineageService.GetDomainDataLineageDiagram(id, depth, includeNestedAreas, ct);
            
            return Ok(result);
        }
        
        /// <summary>
        /// Declared virtual, unlike the other actions, and it takes no cancellation token, so an
        /// aborted request does not cancel the service call.
        /// </summary>
        [ServiceFilter(typeof(DataLineageLicenseAttribute))]
        [ServiceFilter(typeof(DataLineageViewPermissionAttribute))]
        [HttpGet("{objectClass}/{id}/column-level")]
        public virtual async Task<IActionResult> GetColumnDataLineage(string objectClass, int id)
        {
            var result = await 
                columnDataLineageService.GetData(id, objectClass);
            return Ok(result);
        }
        
        /// <summary>
        /// With ApiController, the Range attribute on objectId makes a negative id fail model
        /// validation, and an automatic 400 is returned before the action body runs.
        /// </summary>
        [HttpGet("object/{objectType}/{objectId}")]
        [ServiceFilter(typeof(DataLineageLicenseAttribute))]
        [ServiceFilter(typeof(ObjectDataLineageViewPermissionAttribute))]
        public async Task<ActionResult<DataLineageDiagram>> GetContextDataLineageDiagramData(
            string objectType, 
            [Range(0, Int32.MaxValue)] int objectId,
            [FromQuery] bool? fetchProcessors, 
            CancellationToken ct = default)
        {
            // fetchProcessors is nullable and is handed to the builder as is, leaving the meaning
            // of an omitted value to the query object.
            var request = new GetObjectDataLineageBaseQuery(objectId, objectType).SetIncludeProcessors(fetchProcessors);
            var result = await objectDataLineageService.GetContextLineage(request, ct);
            
            return Ok(result);
        }
        
        /// <summary>
        /// Same shape as the object context action, but checked by the element permission filter
        /// and served by the element-specific service method.
        /// </summary>
        [HttpGet("element/{elementType}/{elementId}")]
        [ServiceFilter(typeof(DataLineageLicenseAttribute))]
        [ServiceFilter(typeof(ElementDataLineageViewPermissionAttribute))]
        public async Task<ActionResult<DataLineageDiagram>> GetElementContextDataLineageDiagramData(
            string elementType, 
            [Range(0, Int32.MaxValue)] int elementId,
            [FromQuery] bool? fetchProcessors, 
            CancellationToken ct = default)
        {
            var request = new GetObjectDataLineageBaseQuery(elementId, elementType).SetIncludeProcessors(fetchProcessors);
            var result = await objectDataLineageService.GetElementContextLineage(request, ct);
            
            return Ok(result);
        }
        
        [HttpGet("object/{objectType}/{objectId}/flows")]
        [ServiceFilter(typeof(DataLineageLicenseAttribute))]
        [ServiceFilter(typeof(ObjectDataLineageViewPermissionAttribute))]
        public async Task<ActionResult<DataLineageFlows>> GetContextDataLineageFlows(
            string objectType, 
            [Range(0, Int32.MaxValue)] int objectId,
            CancellationToken ct = default)
        {
            // Flows take only the object id and type; no processor flag is set on this query.
            var request = new GetObjectDataLineageBaseQuery(objectId, objectType);
            var result = await objectDataLineageService.GetContextLineageFlows(request, ct);
            
            return Ok(result);
        }

        /// <summary>
        /// Request options arrive as form fields rather than JSON, under the raised form value
        /// count limit set on the class.
        /// </summary>
        [HttpPost("object/{objectType}/{objectId}/inflow")]
        [ServiceFilter(typeof(DataLineageLicenseAttribute))]
        [ServiceFilter(typeof(ObjectDataLineageViewPermissionAttribute))]
        public async Task<ActionResult<DataLineageDiagram>> GetInflowDataLineageDiagramData(
            string objectType, 
            [Range(0, Int32.MaxValue)] int objectId,
            [FromForm] GetDataLineageFlowsQuery request,
            CancellationToken cancellationToken = default)
        {
            // Copies the flow object, context column ids, processor flag and processor column ids
            // onto the query, marks object flows to be skipped and applies the exclude flag. The
            // outflow action builds the identical chain, so a change here usually belongs there
            // too.
            var diagramQuery = new GetObjectDataLineageBaseQuery(objectId, objectType)
                .SetFlowObject(request.FlowObjectId, request.FlowObjectType)
                .SetContextObjectFlow(request.ContextColumnIds)
                .SetIncludeProcessors(request.FetchProcessors)
                .SetProcessorContextObjectFlow(request.ProcessorColumnIds)
                .SetSkipObjectFlows()
                .SetExcludeNoneLinkedElements(request.ExcludeNoneLinkedElements);

            var result = await objectDataLineageService.GetInflowLineage(diagramQuery, cancellationToken);
            
            return Ok(result);
        }

        [HttpPost("object/{objectType}/{objectId}/outflow")]
        [ServiceFilter(typeof(DataLineageLicenseAttribute))]
        [ServiceFilter(typeof(ObjectDataLineageViewPermissionAttribute))]
        public async Task<ActionResult<DataLineageDiagram>> GetOutflowDataLineageDiagramData(
            string objectType, 
            [Range(0, Int32.MaxValue)] int objectId,
            [FromForm] GetDataLineageFlowsQuery request, 
            CancellationToken cancellationToken = default)
        {
            // Same builder chain as the inflow action; only the service method that receives it
            // differs.
            var diagramQuery = new GetObjectDataLineageBaseQuery(objectId, objectType)
                .SetFlowObject(request.FlowObjectId, request.FlowObjectType)
                .SetContextObjectFlow(request.ContextColumnIds)
                .SetIncludeProcessors(request.FetchProcessors)
                .SetProcessorContextObjectFlow(request.ProcessorColumnIds)
                .SetSkipObjectFlows()
                .SetExcludeNoneLinkedElements(request.ExcludeNoneLinkedElements);

            var result = await objectDataLineageService.GetOutflowLineage(diagramQuery, cancellationToken);
            
            return Ok(result);
        }
        
        /// <summary>
        /// Every query property is bound from the query string, and no license or permission filter
        /// is applied at this level.
        /// </summary>
        [HttpGet("element-flows")]
        public async Task<IActionResult> GetElementFlowDetails([FromQuery] GetElementFlowsDetailsQuery query, CancellationToken cancellationToken = default)
        {
            var result = await mediator.Send(
                query, 
                cancellationToken);
            
            return result.ToActionResult(HttpStatusCode.OK);
        }
        
        /// <summary>
        /// Same pattern as element-flows, for object-level flow details.
        /// </summary>
        [HttpGet("object-flows")]
        public async Task<IActionResult> GeObjectFlowDetails([FromQuery] GetObjectFlowsDetailsQuery query, CancellationToken cancellationToken = default)
        {
            var result = await mediator.Send(
                query, 
                cancellationToken);
            
            return result.ToActionResult(HttpStatusCode.OK);
        }
        
        /// <summary>
        /// POST with no body; the command carries no parameters, so each call asks for the whole
        /// cache to be refreshed.
        /// </summary>
        [HttpPost("refresh-data-lineage-cache")]
        public async Task<IActionResult> RefreshDataLineageCache(CancellationToken cancellationToken = default)
        {
            var command = new RefreshDataLineageCacheCommand();
            var result = await mediator.Send(command, cancellationToken);
            
            return result.ToActionResult(HttpStatusCode.OK);
        }
    }
}
