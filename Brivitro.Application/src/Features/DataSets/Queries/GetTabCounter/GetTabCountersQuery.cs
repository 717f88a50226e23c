/*
 * Asks for the tab counters of one object, identified by the route values ObjectType and ObjectId.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.DataSets.Queries.GetTabCounter;

public class GetTabCountersQuery : IQueryRequest<TableTabCountersResponse>
{
    [FromRoute]
    public string ObjectType { get; set; }

    [FromRoute]
    public int ObjectId { get; set; }
}
