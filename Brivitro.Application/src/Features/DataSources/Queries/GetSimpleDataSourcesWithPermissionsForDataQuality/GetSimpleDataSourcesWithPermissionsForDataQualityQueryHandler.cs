/*
 * Lists data sources that match the request's filters, limited to object types with data quality
 * support. It first builds the allowed type strings from the table-like object support list. The
 * data sources repository then filters and projects rows to
 * GetSimpleDataSourcesWithPermissionsResponse, and the handler wraps the result in a collection
 * response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSourcesWithPermissionsForDataQuality;

internal sealed class GetSimpleDataSourcesWithPermissionsForDataQualityQueryHandler : IQueryRequestHandler<
    GetSimpleDataSourcesWithPermissionForDataQualityQuery,
    CollectionResponse<GetSimpleDataSourcesWithPermissionsResponse>>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetSimpleDataSourcesWithPermissionsForDataQualityQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<GetSimpleDataSourcesWithPermissionsResponse>>> Handle(
        GetSimpleDataSourcesWithPermissionForDataQualityQuery request, CancellationToken cancellationToken)
    {
        // Keeps only table-like types whose support entry has HasDataQuality set. The count
        // handler builds this list the same way.
        var objectTypesWithDataQuality = ObjectTypeHandler.GetAllTableLikeObjectsSupport()
            .Where(support => support.HasDataQuality).Select(support => support.TypeString).ToList();
        // The request doubles as the CustomSieveModel filter, and the type list further narrows
        // the rows.
        var response = await _unitOfWork.DataSourcesRepository
            .ProjectToListWithFiltersAsync<GetSimpleDataSourcesWithPermissionsResponse>(request,
                objectTypesWithDataQuality, cancellationToken);

        return new CollectionResponse<GetSimpleDataSourcesWithPermissionsResponse>(response);
    }
}
