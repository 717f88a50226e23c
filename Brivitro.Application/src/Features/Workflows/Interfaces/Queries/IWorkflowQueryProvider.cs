/*
 * Exposes composable queries over workflow statuses of one category type, all workflows, all
 * workflow rules and workflow category types, for callers to refine further.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Workflows.Interfaces.Queries;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

public interface IWorkflowQueryProvider
{ 
    IQueryable<WorkflowStatuses> GetStatusesQuery(WorkflowCategoryTypeEnum.WorkflowCategoryType categoryType);

    IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Workflows> GetAllWorkflowsQuery();

    /// <summary>
    /// Return all workflows rules
    /// </summary>
    IQueryable<WorkflowRules> GetAllWorkflowsRules();

    IQueryable<WorkflowsCategoryTypes> GetWorkflowsCategoryTypes();
}
