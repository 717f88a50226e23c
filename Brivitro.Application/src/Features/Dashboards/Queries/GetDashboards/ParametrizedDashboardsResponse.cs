/*
 * Wraps the parameterized dashboard entities returned for the linked-dashboards query.
 */
using Brivitro.Persistence.Features.Dashboards.Models;
using System.Collections.Generic;

namespace Brivitro.Application.Features.Dashboards.Queries.GetDashboards;

public record ParametrizedDashboardsResponse(IEnumerable<ParametrizedDashboardEntity> Dashboards);
