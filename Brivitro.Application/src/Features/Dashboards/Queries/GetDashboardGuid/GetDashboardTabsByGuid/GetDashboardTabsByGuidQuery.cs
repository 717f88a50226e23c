/*
 * A query that asks for the tabs of one dashboard, identified by its Guid.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboardGuid.GetDashboardTabsByGuid;

public record GetDashboardTabsByGuidQuery(Guid Guid) : IQueryRequest<DashboardTabsResponse>;
