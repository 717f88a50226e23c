/*
 * Bundles an event id with its duration and execution result, the data needed to update an
 * existing system event.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Persistence.Features.SystemEvents.Models;

public record UpdateSystemEvent(int Id, int Duration, Result ExecutionResult)
{
    public int Id { get; init; } = Id;

    public int Duration { get; init; } = Duration;

    public Result ExecutionResult { get; init; } = ExecutionResult;
}
