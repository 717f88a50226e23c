/*
 * Response record holding a single count, ChildrenCount, for a program.
 */
namespace Brivitro.Application.Features.Programs.Queries.GetProgramTabCounters;

public record ProgramTabCountersResponse(
    int ChildrenCount);
