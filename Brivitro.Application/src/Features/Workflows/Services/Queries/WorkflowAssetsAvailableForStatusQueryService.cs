/*
 * Narrows a set of requested object ids to those that may move into one workflow status. The
 * factory supplies a query service for the object type, and the rule processor builds an
 * availability context for the status, type and subtype. If that context meets the global
 * condition, every requested id is returned. Otherwise the context is turned into a filter,
 * applied to the type's query, and projected to ids.
 */
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Application.Features.Workflows.Assets.Tools;
using Brivitro.Application.Features.Workflows.Interfaces;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Persistence.Extensions;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.Workflows.Services.Queries
{
    public class WorkflowAssetsAvailableForStatusQueryService : IWorkflowAssetsAvailableForStatusQueryService
    {
        private readonly IAssetWorkflowServiceFactory assetWorkflowServiceFactory;
        private readonly IWorkflowRuleProcessor workflowRuleProcessor;

        public WorkflowAssetsAvailableForStatusQueryService(
            IAssetWorkflowServiceFactory assetWorkflowServiceFactory,
            IWorkflowRuleProcessor workflowRuleProcessor)
        {
            this.assetWorkflowServiceFactory = assetWorkflowServiceFactory;
            this.workflowRuleProcessor = workflowRuleProcessor;
        }

        public async Task<IEnumerable<int>> GetAssetsAvailableForStatus(GetWorkflowStatusQuery queryModel, CancellationToken ct)
        {
            IWorkflowAssetQueryService queryService =
                assetWorkflowServiceFactory.CreateService(queryModel.ObjectType);

            var processorContext = await workflowRuleProcessor.BuildAvailabilityContext(
                queryModel.StatusId,
                queryModel.ObjectType,
                queryModel.ObjectSubtype,
                ct);

            // No database query runs on this path, so the requested ids come back exactly as
            // given, including any duplicates or ids with no matching row.
            if (processorContext.MeetsGlobalCondition)
            {
                return queryModel.ObjectIds;
            }

            var filter = AssetInStatusFilterBuilder.BuildFilter(processorContext);

            // The base query is built from the query model plus the context's custom field column
            // names, so the filter can refer to those columns; the filter is applied before
            // projecting to ids.
            return await queryService
                .GetAssetAvailableForStatusQuery(queryModel, processorContext.CustomFieldColNames)
                .ApplyFilterExpression(filter)
                .Select(asset => asset.Id)
                .ToListAsync(ct);
        }
    }
}
