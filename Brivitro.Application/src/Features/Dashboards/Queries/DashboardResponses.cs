/*
 * Response records for dashboard queries: one carries a dashboard's id, title, guid, tabs and
 * parameters, and the other carries only an id. The alias makes Parameters the persistence
 * DashboardParameter type.
 */
using System;
using System.Collections.Generic;
using Brivitro.Persistence.Features.Dashboards.Models;
using Brivitro.Application.Features.Dashboards.Queries.GetDashboards;
using DashboardParameter = Brivitro.Persistence.Features.Dashboards.Models.DashboardParameter;

namespace Brivitro.Application.Features.Dashboards.Queries;

public record DashboardTabsResponse(
    int DashboardId,
    string DashboardTitle,
    Guid DashboardGuid,
    IEnumerable<DashboardTabEntity> Tabs,
    IEnumerable<DashboardParameter> Parameters
);

public record DashboardBaseResponse(
    int DashboardId
);
