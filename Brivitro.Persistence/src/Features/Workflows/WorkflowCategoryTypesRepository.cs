/*
 * Reads workflow category-type rows through the base repository's table, filtering either by
 * workflow id or by category name. Both queries run asynchronously and pass the optional
 * cancellation token to the database call.
 */
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Workflows;

internal class WorkflowCategoryTypesRepository(CustomRepositoryContext context) : Repository<WorkflowsCategoryTypes>(context), IWorkflowCategoryTypesRepository
{
    public async Task<List<WorkflowsCategoryTypes>> GetByWorkflowId(int workflowId, CancellationToken cancellationToken = default)
    {
        // Returns every row for the workflow; a workflow with no rows yields an empty list, not
        // null.
        return await table
            .Where(x =>
                x.WorkflowId == workflowId)
            .ToListAsync(cancellationToken);
    }

    public async Task<WorkflowsCategoryTypes> GetByWorkflowCategoryName(string workflowCategoryName, CancellationToken cancellationToken = default)
    {
        // Returns the first row with that name, or null when none matches; with duplicate names,
        // no ordering is applied to pick one.
        return await table
            .Where(categoryType =>
                categoryType.CategoryName == workflowCategoryName)
            .FirstOrDefaultAsync(cancellationToken);
    }
}
