/*
 * Declares an async query that returns the ids of assets available for a given workflow status.
 */
using Brivitro.Persistence.Features.Workflows.Models;

namespace Brivitro.Application.Features.Workflows.Interfaces.Queries;

public interface IWorkflowAssetsAvailableForStatusQueryService
{
    Task<IEnumerable<int>> GetAssetsAvailableForStatus(GetWorkflowStatusQuery query, CancellationToken ct);
}
