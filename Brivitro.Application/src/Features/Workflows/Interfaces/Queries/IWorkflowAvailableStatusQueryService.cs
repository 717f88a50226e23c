/*
 * Declares an async lookup of workflow statuses for objects identified by type, subtype and an
 * array of ids.
 */
using Brivitro.Persistence.Features.Workflows.Models;
namespace Brivitro.Application.Features.Workflows.Interfaces.Queries;

public interface IWorkflowAvailableStatusQueryService
{
    Task<IEnumerable<WorkflowStatusDTO>> GetStatuses(
        string objectType,
        string objectSubtype,
        int[] objectIds,
        CancellationToken ct = default);
}
