using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Workflows.Interfaces;

/// <summary>
/// Access to the category types of workflows.
/// </summary>
public interface IWorkflowCategoryTypesRepository : Base.IRepository<WorkflowsCategoryTypes>
{
    /// <summary>
    /// Asynchronously retrieves a list of workflow category types by workflow ID.
    /// </summary>
    /// <param name="workflowId">Workflow ID.</param>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    Task<List<WorkflowsCategoryTypes>> GetByWorkflowId(int workflowId, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Gets a workflow category type by its name.
    /// </summary>
    /// <param name="workflowCategoryName">Workflow category type name.</param>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <returns>Workflow category type associated with the given name.</returns>
    Task<WorkflowsCategoryTypes?> GetByWorkflowCategoryName(string workflowCategoryName, CancellationToken cancellationToken = default);
}
