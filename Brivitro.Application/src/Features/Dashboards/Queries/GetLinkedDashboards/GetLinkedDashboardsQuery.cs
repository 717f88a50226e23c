/*
 * Query for the dashboards linked to one object, which is given by its numeric id and an
 * object-type string.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Dashboards.Queries.GetDashboards;

namespace Brivitro.Application.Features.Dashboards.Queries.GetLinkedDashboards;

public class GetLinkedDashboardsQuery : IQueryRequest<ParametrizedDashboardsResponse>
{
    public int ObjectId { get; init; }

    public string ObjectType { get; init; }
}
