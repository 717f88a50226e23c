/*
 * Carries the object type and numeric id, both bound from the route, to ask for per-tab child
 * counts of that object.
 */
namespace Brivitro.Application.Features.Programs.Queries.GetProgramTabCounters;

using Brivitro.Application.Common.Interfaces.Mediator;
using Microsoft.AspNetCore.Mvc;

public class GetProgramTabCountersQuery : IQueryRequest<ProgramTabCountersResponse>
{
    [FromRoute]
    public string ObjectType { get; init; } = null!;

    [FromRoute]
    public int ObjectId { get; init; }
}
