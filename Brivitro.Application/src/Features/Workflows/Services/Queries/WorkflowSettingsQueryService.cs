/*
 * Reads workflows and workflow category types through the query provider and turns them into DTOs.
 * Both list methods return null, not an empty sequence, when the query yields no rows.
 * GetWorkflowSettings returns null for an unknown id. Otherwise it passes the workflow and all
 * rules of its statuses, flattened into one sequence, to the settings builder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brivitro.Application.Features.Workflows.Builders;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.Workflows.Services.Queries;

public class WorkflowSettingsQueryService : IWorkflowSettingsService
{
    private IWorkflowQueryProvider workflowStatusQueryProvider;
    private IMapper mapper;
    public WorkflowSettingsQueryService(IWorkflowQueryProvider workflowStatusQueryProvider, IMapper mapper)
    {
        this.workflowStatusQueryProvider = workflowStatusQueryProvider;
        this.mapper = mapper;
    }

    public async Task<IEnumerable<WorkflowDTO>> GetWorkflowsList(CancellationToken ct)
    {
        // The whole workflow query is read into memory before any projection.
        var workflows = await workflowStatusQueryProvider.GetAllWorkflowsQuery().ToListAsync(ct);
        if (!workflows.Any())
        {
            // Callers must handle null here rather than an empty list.
            return null;
        }

        // Only the id and name of each workflow are copied into the DTO.
        return workflows.Select(workflow => new WorkflowDTO()
        {
            WorkflowId = workflow.WorkflowId,
            WorkflowName = workflow.Name
        });
    }
    
    public async Task<WorkflowSettingsDTO> GetWorkflowSettings(int workflowId, CancellationToken ct)
    {
        // The id filter is applied to the same all-workflows query the list method uses.
        var workflow = await workflowStatusQueryProvider.GetAllWorkflowsQuery().FirstOrDefaultAsync(workflow => workflow.WorkflowId == workflowId, ct);
        if (workflow == null)
        {
            return null;
        }
        // The workflow was read with its statuses and their rules; the settings builder orders the
        // statuses by Sort and splits each status's rules into assignee and availability rules.
        return WorkflowSettingsDTOBuilder.Build(workflow, workflow.WorkflowStatuses.SelectMany(status => status.WorkflowRules));
    }
    
    public async Task<IEnumerable<WorkflowCategoryTypeDTO>> GetWorkflowsCategoryType(CancellationToken ct)
    {
        var workflowCategoryTypes = await workflowStatusQueryProvider.GetWorkflowsCategoryTypes().ToListAsync(ct);
        if (!workflowCategoryTypes.Any())
        {
            // Null again stands for no rows.
            return null;
        }

        // Each category-type row becomes one DTO holding its workflow id and category type.
        return workflowCategoryTypes.Select(categoryType => new WorkflowCategoryTypeDTO()
        {
            WorkflowId = categoryType.WorkflowId,
            CategoryType = categoryType.CategoryType
        });
    }
}
