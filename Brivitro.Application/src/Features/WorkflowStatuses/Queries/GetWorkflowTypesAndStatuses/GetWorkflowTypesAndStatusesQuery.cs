/*
 * Declares a parameterless mediator query whose result is a collection of workflow types with
 * their statuses.
 */
namespace Brivitro.Application.Features.WorkflowStatuses.Queries.GetWorkflowTypesAndStatuses;

using Brivitro.Persistence.Features.Workflows.Models;
using Application.Common.Interfaces.Mediator;
using Public.Models.Public.v1.Common;

public sealed class GetWorkflowTypesAndStatusesQuery : IQueryRequest<CollectionResponse<GetWorkflowTypesAndStatusesResponse>>;
