/*
 * Builds contexts for workflow rule processing for one workflow status, object type and subtype.
 * The two assignee builders take a set of user ids, one for normal use and one for counters, while
 * the two availability builders take no users. Every builder returns a
 * WorkflowRuleProcessorContext, and only the all-users availability builder has a default
 * cancellation token.
 */
using Brivitro.Application.Features.Workflows.Models.Queries;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Workflows.Interfaces;

public interface IWorkflowRuleProcessor
{
    Task<WorkflowRuleProcessorContext> BuildAssigneeContext(int workflowStatusId, SharedObjectTypeEnum.ObjectType objectType, string objectSubtype, IEnumerable<int> userIds, CancellationToken ct);

    Task<WorkflowRuleProcessorContext> BuildAssigneeContextForCounter(int workflowStatusId, SharedObjectTypeEnum.ObjectType objectType, string objectSubtype, IEnumerable<int> userIds, CancellationToken ct);

    Task<WorkflowRuleProcessorContext> BuildAvailabilityContext(int workflowStatusId, SharedObjectTypeEnum.ObjectType objectType, string objectSubtype, CancellationToken ct);

    Task<WorkflowRuleProcessorContext> BuildAllUsersAvailabilityContext(int workflowStatusId, SharedObjectTypeEnum.ObjectType objectType, string objectSubtype, CancellationToken ct = default);
}
