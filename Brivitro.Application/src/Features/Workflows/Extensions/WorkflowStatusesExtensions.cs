/*
 * Looks up a workflow status by id in a sequence of status entities, then either builds a DTO from
 * it or reports whether it is published. Both public DTO methods share one private path that
 * differs by a flag. GetWorkflowStatusDTO always builds from the found status.
 * GetPublishedWorkflowStatusDTO returns null when the found status is published.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Features.Workflows.Builders;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Workflows.Extensions;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

public static class WorkflowStatusesExtensions
{
    public static WorkflowStatusDTO GetWorkflowStatusDTO(this IEnumerable<WorkflowStatuses> workflowStatuses,
        int? workflowStatusId)
    {
        return workflowStatuses.GetWorkflowStatusDTO(workflowStatusId, false);
    }

    public static WorkflowStatusDTO GetPublishedWorkflowStatusDTO(this IEnumerable<WorkflowStatuses> workflowStatuses,
        int? workflowStatusId)
    {
        return workflowStatuses.GetWorkflowStatusDTO(workflowStatusId, true);
    }

    public static bool CheckIsPublished(this IEnumerable<WorkflowStatuses> workflowStatuses, int? workflowStatusId)
    {
        var workflowStatus = workflowStatuses.FindWorkflowStatus(workflowStatusId);
        return workflowStatus.CheckIsPublished();
    }

    private static bool CheckIsPublished(this WorkflowStatuses workflowStatus)
    {
        // A missing status counts as not published, because the null-conditional turns null into a
        // false comparison.
        return workflowStatus?.Published == true;
    }

    private static WorkflowStatusDTO GetWorkflowStatusDTO(this IEnumerable<WorkflowStatuses> workflowStatuses,
        int? workflowStatusId, bool filterPublishedStatuses)
    {
        var workflowStatus = workflowStatuses.FindWorkflowStatus(workflowStatusId);
        // With the flag set, a published status yields null. An unpublished or missing status
        // still goes to the builder.
        if (filterPublishedStatuses && workflowStatus.CheckIsPublished()) return null;

        return WorkflowStatusDTOBuilder.Build(workflowStatus);
    }

    private static WorkflowStatuses FindWorkflowStatus(this IEnumerable<WorkflowStatuses> workflowStatuses,
        int? workflowStatusId)
    {
        // A null sequence yields null, and null elements are skipped when searching for a non-null
        // id. The first match wins if ids repeat.
        return workflowStatuses?.FirstOrDefault(status => status?.WorkflowStatusId == workflowStatusId);
    }
}
