/*
 * Counts data sources that match the request's filters, limited to object types with data quality
 * support. It builds the allowed type strings from the table-like object support list, then passes
 * them to the data sources repository's count.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSourcesWithPermissionsCount;

/// <summary>
/// The query type is qualified by its namespace because it lives in the ...Count namespace, not in
/// this file's namespace.
/// </summary>
internal sealed class GetSimpleDataSourcesWithPermissionsForDataQualityCountQueryHandler
    : IQueryRequestHandler<GetSimpleDataSourcesWithPermissionsForDataQualityCount.
        GetSimpleDataSourcesWithPermissionsForDataQualityCountQuery, int>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetSimpleDataSourcesWithPermissionsForDataQualityCountQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }


    public async Task<Result<int>> Handle(
        GetSimpleDataSourcesWithPermissionsForDataQualityCount.GetSimpleDataSourcesWithPermissionsForDataQualityCountQuery
            request, CancellationToken cancellationToken)
    {
        // Collects the type string of every table-like object type whose support entry has
        // HasDataQuality set. The listing handler builds the same list in the same way.
        var objectTypesWithDataQuality = ObjectTypeHandler.GetAllTableLikeObjectsSupport()
            .Where(support => support.HasDataQuality).Select(support => support.TypeString).ToList();
        // The request itself is the filter model, since the count query derives from
        // CustomSieveModel.
        var response = await _unitOfWork.DataSourcesRepository.CountWithFiltersAsync(request, objectTypesWithDataQuality,
            cancellationToken);

        return response;
    }
}
