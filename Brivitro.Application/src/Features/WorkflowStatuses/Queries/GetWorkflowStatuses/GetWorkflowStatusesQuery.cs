/*
 * Parameterless query asking for the workflow statuses, answered as a collection of public
 * workflow status response models.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.WorkflowStatuses;

namespace Brivitro.Application.Features.WorkflowStatuses.Queries.GetWorkflowStatuses;

public record GetWorkflowStatusesQuery : IQueryRequest<CollectionResponse<WorkflowStatusResponse>>;
