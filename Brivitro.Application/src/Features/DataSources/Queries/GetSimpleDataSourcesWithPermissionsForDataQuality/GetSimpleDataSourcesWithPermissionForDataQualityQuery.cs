/*
 * Query for data sources with data quality support. It inherits all its fields from
 * CustomSieveModel, adds none, and expects a collection of
 * GetSimpleDataSourcesWithPermissionsResponse.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSourcesWithPermissionsForDataQuality;

public class GetSimpleDataSourcesWithPermissionForDataQualityQuery : CustomSieveModel,
    IQueryRequest<CollectionResponse<GetSimpleDataSourcesWithPermissionsResponse>>
{
}
