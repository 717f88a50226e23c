/*
 * Lists the statuses of the workflow tied to an object type and subtype, flagging those that every
 * requested object may enter. Statuses come from the query provider in Sort order, and each one is
 * checked separately through the availability service. A status is flagged only when the set of
 * ids the service returns equals the set of requested ids. Each status is then mapped to a DTO
 * with that flag.
 */
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Application.Features.Workflows.Builders;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.Workflows.Services.Queries
{
    public class WorkflowAvailableStatusQueryService : IWorkflowAvailableStatusQueryService
    {
        private readonly IWorkflowQueryProvider workflowStatusQueryProvider;
        private readonly IWorkflowAssetsAvailableForStatusQueryService workflowAssetsAvailableForStatusQueryService;

        public WorkflowAvailableStatusQueryService(
            IWorkflowQueryProvider workflowStatusQueryProvider,
            IWorkflowAssetsAvailableForStatusQueryService workflowAssetsAvailableForStatusQueryService)
        {
            this.workflowStatusQueryProvider = workflowStatusQueryProvider;
            this.workflowAssetsAvailableForStatusQueryService = workflowAssetsAvailableForStatusQueryService;
        }

        public async Task<IEnumerable<WorkflowStatusDTO>> GetStatuses(string objectType, string? objectSubtype, int[] objectIds, CancellationToken ct = default)
        {
            var objectTypeEnum = WorkflowObjectTypeValidator.GetValidObjectType(objectType);
            var categoryType = WorkflowCategoryTypeCalculator.Calculate(objectType, objectSubtype);

            var statuses = await workflowStatusQueryProvider.GetStatusesQuery(categoryType).ToListAsync(ct);

            // When no workflow matches the category, this returns early, before any availability
            // query is built.
            if (!statuses.Any())
                return Enumerable.Empty<WorkflowStatusDTO>();

            var queryModel = new GetWorkflowStatusQuery
            {
                ObjectType = objectTypeEnum,
                ObjectIds = objectIds,
                ObjectSubtype = objectSubtype,
            };
            var availableStatusIds = await GetAvailableStatusIds(queryModel, statuses.Select(s => s.WorkflowStatusId), ct);

            // The projection is lazy, so each DTO is built when the caller enumerates the result.
            // Contains scans the list of available ids once per status.
            return statuses.Select(status => WorkflowStatusDTOBuilder.Build(status, availableStatusIds.Contains(status.WorkflowStatusId)));
        }
        private async Task<IEnumerable<int>> GetAvailableStatusIds(GetWorkflowStatusQuery queryModel, IEnumerable<int> statusIdsToCheck, CancellationToken ct)
        {
            // With no object ids, no status counts as available, so every DTO is built with the
            // flag false.
            if (!queryModel.ObjectIds.Any())
                return Enumerable.Empty<int>();

            List<int> statusIds = new();
            // This runs one availability query per status, awaited one after another. The same
            // query model is reused, with only StatusId overwritten on each pass.
            foreach (var statusId in statusIdsToCheck)
            {
                queryModel.StatusId = statusId;
                // The comparison is by set, so order and duplicates are ignored. For example,
                // requested [3,5,5] against returned [5,3] matches and the status is added;
                // returned [3] does not match.
                if (SequenceAreEquals(
                    await workflowAssetsAvailableForStatusQueryService.GetAssetsAvailableForStatus(queryModel, ct), queryModel.ObjectIds))
                {
                    statusIds.Add(queryModel.StatusId);
                }
            }

            return statusIds;
        }
        
        private static bool SequenceAreEquals(IEnumerable<int> left, IEnumerable<int> right) =>
            left.ToHashSet().SetEquals(right.ToHashSet());
    }
}
