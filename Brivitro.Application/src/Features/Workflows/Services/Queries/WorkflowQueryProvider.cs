/*
 * Provides read-only EF Core queries over workflow tables. Each query is built with AsNoTracking
 * and returned as an IQueryable, so callers can compose it further and choose when it runs against
 * the database.
 */
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.Workflows.Services.Queries
{
    using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;
    using Workflows = Brivitro.Repository.EntityFrameworkModel.Models.Workflows;
    public class WorkflowQueryProvider : IWorkflowQueryProvider
    {
        private readonly RepositoryDbContext repositoryContext;

        public WorkflowQueryProvider(RepositoryDbContext repositoryContext)
        {
            this.repositoryContext = repositoryContext;
        }

        /// <summary>
        /// Category rows are matched against the string form of the enum, and each matching row's
        /// workflow statuses are flattened and ordered by Sort. If two matching rows share one
        /// workflow, its statuses appear once per row.
        /// </summary>
        public IQueryable<WorkflowStatuses> GetStatusesQuery(WorkflowCategoryTypeEnum.WorkflowCategoryType categoryType)
        {
            return repositoryContext.WorkflowsCategoryTypes
                .AsNoTracking()
                .Where(wct => wct.CategoryType == categoryType.TypeToString())
                .SelectMany(wct => wct.Workflow.WorkflowStatuses)
                .OrderBy(ws => ws.Sort);
        }

        /// <summary>
        /// This loads every workflow with no filter, eagerly including statuses, their rules, and
        /// category types.
        /// </summary>
        public IQueryable<Workflows> GetAllWorkflowsQuery()
        {
            return repositoryContext.Workflows.Include(w => w.WorkflowStatuses).ThenInclude(status => status.WorkflowRules)
                .Include(w => w.WorkflowsCategoryTypes)
                .AsNoTracking();
        }

        public IQueryable<WorkflowRules> GetAllWorkflowsRules()
        {
            return repositoryContext.WorkflowRules.AsNoTracking();
        }

        public IQueryable<WorkflowsCategoryTypes> GetWorkflowsCategoryTypes()
        {
            return repositoryContext.WorkflowsCategoryTypes
                .AsNoTracking();
        }
    }
}
