/*
 * Counts the flows between an inflow and an outflow data source. It is the count partner of the
 * flow-objects query and carries the same fields. Its authorizer needs the DataLineage license and
 * view rights on both ids, read as Database objects. The handler passes the query to the cached
 * flows repository's count method.
 */
using Sieve.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataLineage.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageFlowObjectsCount;

/// <summary>
/// Has the same members as GetDataSourceLineageFlowObjectsQuery, and both reach the repository as
/// IDataSourceLineageFlowObjectsQuery. Change them together so a count matches the list it
/// describes.
/// </summary>
public class GetDataSourceLineageFlowObjectsCountQuery : IDataSourceLineageFlowObjectsQuery, IQueryRequest<int>
{
    public SieveModel SieveModel { get; set; }
    public int InflowDataSourceId { get; init; }
    public string InflowDataSourceType { get; init; }
    public ICollection<ObjectIdWithType> InflowContextObjects { get; init; }
    public int OutflowDataSourceId { get; init; }
    public string OutflowDataSourceType { get; init; }
    public ICollection<ObjectIdWithType> OutflowContextObjects { get; init; }
}

/// <summary>
/// Checks both the inflow and the outflow id. The type strings are ignored and each id is treated
/// as a Database.
/// </summary>
internal class GetDataSourceLineageOutflowObjectsCountQueryAuthorizer : PermissionAuthorizer<GetDataSourceLineageFlowObjectsCountQuery>
{
    public GetDataSourceLineageOutflowObjectsCountQueryAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.DataLineage);

        RequireFor((GetDataSourceLineageFlowObjectsCountQuery request) =>
            Task.FromResult(new ObjectIdWithType(request.InflowDataSourceId, SharedObjectTypeEnum.ObjectType.Database)))
                .Viewable();

        RequireFor((GetDataSourceLineageFlowObjectsCountQuery request) =>
            Task.FromResult(new ObjectIdWithType(request.OutflowDataSourceId, SharedObjectTypeEnum.ObjectType.Database)))
                .Viewable();
    }
}

internal sealed class GetDataSourceLineageFlowObjectsCountQueryHandler : IQueryRequestHandler<GetDataSourceLineageFlowObjectsCountQuery, int>
{
    private readonly IUnitOfWork _unitOfWork;
    public GetDataSourceLineageFlowObjectsCountQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    /// <summary>
    /// The int count is awaited and returned as Result&lt;int&gt; through an implicit conversion.
    /// No response building is needed.
    /// </summary>
    public async Task<Result<int>> Handle(GetDataSourceLineageFlowObjectsCountQuery request, CancellationToken cancellationToken)
    {
        return await _unitOfWork.CacheDataFlowsCompositeRepository.GetFlowAssetsCount(request, cancellationToken);
    }
}
