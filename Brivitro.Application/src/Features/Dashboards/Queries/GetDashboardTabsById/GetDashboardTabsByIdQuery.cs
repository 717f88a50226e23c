/*
 * Query asking for one dashboard's tabs and parameters by its numeric id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Dashboards.Queries;

namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboardTabsById;

public record GetDashboardTabsByIdQuery(int DashboardId) : IQueryRequest<DashboardTabsResponse>;
