/*
 * Count request for data quality data sources. Like the list query, it takes all its fields from
 * CustomSieveModel and returns an int.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSourcesWithPermissionsForDataQualityCount;

public class GetSimpleDataSourcesWithPermissionsForDataQualityCountQuery : CustomSieveModel,
    IQueryRequest<int>
{
}
