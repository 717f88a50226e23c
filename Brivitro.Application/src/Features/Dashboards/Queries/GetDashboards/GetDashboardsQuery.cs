/*
 * Dashboards list query; inheriting SieveModel lets callers pass filter, sort and paging values.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Sieve.Models;

namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboards;

public class GetDashboardsQuery: SieveModel ,IQueryRequest<DashboardsResponse>
{
}
