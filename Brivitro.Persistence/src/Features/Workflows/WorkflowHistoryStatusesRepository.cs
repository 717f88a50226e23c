/*
 * Finds assets whose most recent workflow status entry is a published one created within the last
 * 30 days, and deletes workflow status history rows. The three read methods each rebuild the same
 * "newly published" history query, inner join it to the asset query from
 * objectsCompositeQueryProvider, and then return a Sieve-processed page, a filtered count, or the
 * distinct asset types. Everything stays an IQueryable until the final ToListAsync or CountAsync,
 * so EF Core translates the filters, sorts and joins to SQL. A change to the "newly published"
 * rule has to be made in all three read methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Objects.Interfaces;
using Brivitro.Persistence.Features.PortalActivity.Models;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Persistence.Features.Workflows
{
    /// <summary>
    /// Holds no state between calls beyond the injected context and services, so each method builds
    /// its queries from scratch.
    /// </summary>
    internal sealed class WorkflowHistoryStatusesRepository : IWorkflowHistoryStatusesRepository
    {
        private readonly CustomRepositoryContext context;
        private readonly IObjectsCompositeQueryProvider objectsCompositeQueryProvider;
        private readonly ISieveProcessor sieveProcessor;
        private readonly IMapper mapper;

        /// <summary>
        /// Window length in days; the history row's CreationDate must be strictly later than
        /// DateTime.Now minus this many days, using local time.
        /// </summary>
        private const int NEWLY_PUBLISHED_RECENT_DAYS = 30;

        public WorkflowHistoryStatusesRepository(
            CustomRepositoryContext customRepositoryContext,
            IObjectsCompositeQueryProvider objectsCompositeQueryProvider,
            ISieveProcessor sieveProcessor,
            IMapper mapper)
        {
            this.context = customRepositoryContext;
            this.objectsCompositeQueryProvider = objectsCompositeQueryProvider;
            this.sieveProcessor = sieveProcessor;
            this.mapper = mapper;
        }
        public async Task<IReadOnlyList<PortalActivityAsset>> GetNewlyPublishedAssets(SieveModel sieveModel, CancellationToken cancellationToken = default)
        {
            // Only assets in this query can appear in the results, because it is the inner side of
            // the join below.
            var assets = await objectsCompositeQueryProvider.GetObjectsQuery<BaseAssetModel>(cancellationToken);

            // The correlated subquery keeps a history row only if it is published and its
            // CreationDate equals the latest CreationDate for the same ObjectId and ObjectType.
            // For example, if object 5 was published on day 1 and then got a non-published status
            // on day 10, its latest row is not published and it drops out. The 30-day check runs
            // after this, so an object whose latest status is a publish from 40 days ago is also
            // excluded.
            var workflowHistoryNewlyPublished =
               context.WorkflowStatusHistories.Where(workflowStatusHistory => workflowStatusHistory.Status.Published &&
                                              workflowStatusHistory.CreationDate == context.WorkflowStatusHistories.Where(innerHistory => innerHistory.ObjectId == workflowStatusHistory.ObjectId &&
                                                                                                                                             innerHistory.ObjectType == workflowStatusHistory.ObjectType)
                                                                                                                  .Max(innerHistory => innerHistory.CreationDate))
                                 .Select(workflowStatusHistory => new
                                 {
                                     workflowStatusHistory.ObjectId,
                                     workflowStatusHistory.ObjectType,
                                     workflowStatusHistory.CreationDate
                                 })
                                 .Where(workflow => workflow.CreationDate > DateTime.Now.AddDays(-NEWLY_PUBLISHED_RECENT_DAYS));

            // Joins on the composite key of type and id, and the anonymous key members are renamed
            // so both sides have identical names and types, which LINQ key equality requires.
            // Being an inner join, history rows with no matching asset are dropped.
            var workflowNewlyPublishedActivities = workflowHistoryNewlyPublished.Join(assets,
                                                            workflowHistoryNewlyPublished => new { workflowHistoryNewlyPublished.ObjectType, workflowHistoryNewlyPublished.ObjectId },
                                                            asset => new { ObjectType = asset.Type, ObjectId = asset.Id },
                                                            (workflowHistoryNewlyPublished, asset) => new PortalActivity.Models.PortalActivity
                                                            {
                                                                CreationDate = workflowHistoryNewlyPublished.CreationDate,
                                                                Asset = asset,
                                                            });

            // Applies newest-first ordering only when the caller supplies no Sorts; otherwise the
            // sort is left to Sieve in the final step.
            if (string.IsNullOrWhiteSpace(sieveModel.Sorts))
            {
                workflowNewlyPublishedActivities = workflowNewlyPublishedActivities.OrderByDescending(result => result.CreationDate);
            }

            // AutoMapper turns the PortalActivity-to-PortalActivityAsset mapping into a SQL
            // projection, so that mapping must be translatable by EF Core.
            var workflowNewlyPublishedAssets = workflowNewlyPublishedActivities.ProjectTo<PortalActivityAsset>(mapper.ConfigurationProvider);

            // Apply runs Sieve filtering, sorting and paging against PortalActivityAsset
            // properties before the query executes.
            return await sieveProcessor.Apply(sieveModel, workflowNewlyPublishedAssets).ToListAsync(cancellationToken);
        }

        public async Task<int> GetNewlyPublishedAssetCount(SieveModel sieveModel, CancellationToken cancellationToken = default)
        {
            var assets = await objectsCompositeQueryProvider.GetObjectsQuery<BaseAssetModel>(cancellationToken);

            var workflowHistoryNewlyPublished =
               context.WorkflowStatusHistories.Where(workflowStatusHistory => workflowStatusHistory.Status.Published &&
                                              workflowStatusHistory.CreationDate == context.WorkflowStatusHistories.Where(innerHistory => innerHistory.ObjectId == workflowStatusHistory.ObjectId &&
                                                                                                                                             innerHistory.ObjectType == workflowStatusHistory.ObjectType)
                                                                                                                   .Max(innerHistory => innerHistory.CreationDate))
                                 .Select(workflowStatusHistory => new
                                 {
                                     workflowStatusHistory.ObjectId,
                                     workflowStatusHistory.ObjectType,
                                     workflowStatusHistory.CreationDate
                                 })
                                 .Where(workflow => workflow.CreationDate > DateTime.Now.AddDays(-NEWLY_PUBLISHED_RECENT_DAYS));

            // Projects the join down to the bare asset, so Sieve filters here are evaluated
            // against BaseAssetModel properties rather than PortalActivityAsset.
            var workflowNewlyPublishedAssetsCountQuery = workflowHistoryNewlyPublished.Join(assets,
                                                            workflowHistoryNewlyPublished => new { workflowHistoryNewlyPublished.ObjectType, workflowHistoryNewlyPublished.ObjectId },
                                                            asset => new { ObjectType = asset.Type, ObjectId = asset.Id },
                                                            (workflowHistoryNewlyPublished, asset) => new
                                                            {
                                                                asset
                                                            }).Select(result => result.asset);

            // Only filtering is applied, without sorting or paging, so the result is the total
            // number of matches and not the size of one page.
            return await sieveProcessor.ApplyFiltering(sieveModel, workflowNewlyPublishedAssetsCountQuery).CountAsync(cancellationToken);
        }

        /// <summary>
        /// Ignores any Sieve model and lists every asset type present among the newly published
        /// assets.
        /// </summary>
        public async Task<IReadOnlyList<string>> GetNewlyPublishedAvailableFilters(CancellationToken cancellationToken = default)
        {
            var assets = await objectsCompositeQueryProvider.GetObjectsQuery<BaseAssetModel>(cancellationToken);

            var workflowHistoryNewlyPublished =
               context.WorkflowStatusHistories.Where(workflowStatusHistory => workflowStatusHistory.Status.Published &&
                                              workflowStatusHistory.CreationDate == context.WorkflowStatusHistories.Where(innerHistory => innerHistory.ObjectId == workflowStatusHistory.ObjectId &&
                                                                                                                                             innerHistory.ObjectType == workflowStatusHistory.ObjectType)
                                                                                                                   .Max(innerHistory => innerHistory.CreationDate))
                                 .Select(workflowStatusHistory => new
                                 {
                                     workflowStatusHistory.ObjectId,
                                     workflowStatusHistory.ObjectType,
                                     workflowStatusHistory.CreationDate
                                 })
                                 .Where(workflow => workflow.CreationDate > DateTime.Now.AddDays(-NEWLY_PUBLISHED_RECENT_DAYS));

            // Projects each joined pair to its asset type, and Distinct makes each type appear
            // once however many assets share it.
            return await workflowHistoryNewlyPublished.Join(
                                    assets,
                                    workflowHistoryNewlyPublished => new { workflowHistoryNewlyPublished.ObjectType, workflowHistoryNewlyPublished.ObjectId },
                                    asset => new { ObjectType = asset.Type, ObjectId = asset.Id },
                                    (workflowHistoryNewlyPublished, asset) => asset.Type)
                                .Distinct()
                                .ToListAsync(cancellationToken);

        }

        public async Task DeleteWorkflowStatusHistory(IEnumerable<int> objectIds, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken)
        {
            // ObjectType is stored as a string, so the enum is converted first and then compared
            // inside the query.
            string typeString = SharedObjectTypeEnum.TypeToString(objectType);
            // ExecuteDeleteAsync issues one set-based DELETE on the database immediately, without
            // loading the rows or waiting for SaveChanges, and the objectIds sequence is
            // translated into the SQL condition.
            await context.WorkflowStatusHistories
                .Where(link => link.ObjectType == typeString &&
                               objectIds.Contains(link.ObjectId))
                .ExecuteDeleteAsync(cancellationToken);
        }
    }
}
