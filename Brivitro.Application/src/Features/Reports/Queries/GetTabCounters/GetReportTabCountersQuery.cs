/*
 * Query for an object's tab counters. ASP.NET Core's FromRoute attribute binds ObjectType and
 * ObjectId from the route values.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Reports.Queries.GetReportTabCounters;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.Reports.Queries.GetTabCounters;

public class GetReportTabCountersQuery : IQueryRequest<ReportTabCountersResponse>
{
    [FromRoute] public string ObjectType { get; init; }
    [FromRoute] public int ObjectId { get; init; }
}
