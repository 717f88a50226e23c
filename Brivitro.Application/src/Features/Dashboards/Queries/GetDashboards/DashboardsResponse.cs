/*
 * Wraps the dashboard entities returned for the dashboards list query.
 */
using Brivitro.Persistence.Features.Dashboards.Models;
using System.Collections.Generic;

namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboards;

public record DashboardsResponse(IEnumerable<DashboardEntity> Dashboards);
