/*
 * Asks for one instance's failed-row count; the id comes from the route, the filter, sort and
 * paging fields from SieveModel.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;

namespace Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRowCount;

public sealed class GetDataQualityFailedRowCountQuery: SieveModel, IQueryRequest<int>
{
	[FromRoute]
	public int InstanceId { get; init; }
}
