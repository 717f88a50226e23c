/*
 * Serves the flows that run from one inflow data source to one outflow data source. Each flow
 * comes back as three asset summaries: inflow, processor and outflow. The query carries both
 * sources' ids, type strings and context objects, plus a Sieve model. The authorizer needs a
 * DataLineage license and view rights on both ids. The handler passes the query to the cached
 * data-flows repository, loads every data source once, and builds one response per returned flow
 * from that flow and the full source list.
 */
using Sieve.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Features.DataLineage.Builders;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataLineage.Interfaces;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageFlowObjects;

/// <summary>
/// Implements IDataSourceLineageFlowObjectsQuery so the handler can pass the whole request to the
/// repository as its filter.
/// </summary>
public class GetDataSourceLineageFlowObjectsQuery : IDataSourceLineageFlowObjectsQuery, IQueryRequest<CollectionResponse<GetDataSourceLineageFlowObjectsResponse>>
{
    /// <summary>
    /// The only settable member, while the rest are init-only, so it can still be assigned after
    /// the object is built.
    /// </summary>
    public SieveModel SieveModel { get; set; }
    public int InflowDataSourceId { get; init; }
    public string InflowDataSourceType { get; init; }
    public ICollection<ObjectIdWithType> InflowContextObjects { get; init; }
    public int OutflowDataSourceId { get; init; }
    public string OutflowDataSourceType { get; init; }
    public ICollection<ObjectIdWithType> OutflowContextObjects { get; init; }
} 

internal class GetDataSourceLineageFlowObjectsQueryAuthorizer : PermissionAuthorizer<GetDataSourceLineageFlowObjectsQuery>
{
    public GetDataSourceLineageFlowObjectsQueryAuthorizer()
    {
        // The license check is registered first and applies whatever ids the request holds.
        Require()
            .License(FunctionalityEnum.Functionality.DataLineage);

        // Each source id is checked as a data source, the object the flow query reads it as,
        // whatever type string the request sends with it.
        RequireFor((GetDataSourceLineageFlowObjectsQuery request) =>
            Task.FromResult(new ObjectIdWithType(request.InflowDataSourceId, SharedObjectTypeEnum.ObjectType.Database)))
                .Viewable();

        RequireFor((GetDataSourceLineageFlowObjectsQuery request) =>
            Task.FromResult(new ObjectIdWithType(request.OutflowDataSourceId, SharedObjectTypeEnum.ObjectType.Database)))
                .Viewable();
    }
}

internal sealed class GetDataSourceLineageFlowObjectsQueryHandler : IQueryRequestHandler<GetDataSourceLineageFlowObjectsQuery, CollectionResponse<GetDataSourceLineageFlowObjectsResponse>>
{
    private readonly IUnitOfWork _unitOfWork;
    public GetDataSourceLineageFlowObjectsQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<GetDataSourceLineageFlowObjectsResponse>>> Handle(GetDataSourceLineageFlowObjectsQuery request, CancellationToken cancellationToken)
    {
        // The handler applies no filtering or paging itself. The repository gets SieveModel and
        // the context objects through the request.
        var data = await _unitOfWork.CacheDataFlowsCompositeRepository.GetFlowAssets(request, cancellationToken);

        // Loaded once for the whole response rather than once per flow, and without per-user
        // permission filtering. Access here rests on the authorizer's checks of the two source
        // ids.
        var dataSources = await _unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken);

        // A new builder is made for each flow, so no state carries from one flow's build to the
        // next.
        var response = new CollectionResponse<GetDataSourceLineageFlowObjectsResponse>(
            data.Select(flowModel => new GetDataSourceLineageFlowObjectsResponseBuilder()
                .Build(flowModel, dataSources)));
        // The CollectionResponse becomes the declared Result through an implicit conversion.
        return response;
    }
}
