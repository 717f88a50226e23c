/*
 * Declares cancellable async reads of the workflow list, one workflow's settings by id, and the
 * workflow category types.
 */
using Brivitro.Application.Features.Workflows.Models.DTO;

namespace Brivitro.Application.Features.Workflows.Interfaces.Queries;

public interface IWorkflowSettingsService
{
    Task<IEnumerable<WorkflowDTO>> GetWorkflowsList(CancellationToken ct);

    Task<WorkflowSettingsDTO> GetWorkflowSettings(int workflowId, CancellationToken ct);

    Task<IEnumerable<WorkflowCategoryTypeDTO>> GetWorkflowsCategoryType(CancellationToken ct);
}
