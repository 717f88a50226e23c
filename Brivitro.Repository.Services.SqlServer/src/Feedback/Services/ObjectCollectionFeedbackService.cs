/*
 * Builds the community feed for one object: it gets the list of feedback and workflow-history
 * entries attached to it, then loads comments, comment totals, links, workflow histories and
 * containers for those entries in bulk, and turns each entry into one DTO using those lookups.
 * GetCounts uses the same entry query with the caller's parameters and counts the entries by type
 * and resolved flag. GetContainers supplies the data-source and glossary list that feedback DTOs
 * draw on.
 */
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Feedback.Extensions;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.Feedback.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Extensions;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services
{
    public class ObjectCollectionFeedbackService(RepositoryDbContext repositoryContext
        , CommentsService commentsService
        , IObjectCollectionFeedbackIdsService objectCollectionFeedbackIdsService
        , IWorkflowStatusHistoryService workflowStatusHistoryService
        , IFeedbackLinksQueryService feedbackLinksQueryService
        , IUnitOfWork unitOfWork)
        : BaseService(repositoryContext), IObjectCollectionFeedbackService
    {
        /// <summary>
        /// Entries whose type equals this string are built from workflow history; entries of any
        /// other type are built as feedback.
        /// </summary>
        private readonly string workflowHistoryType = FeedbackTypeEnum.TypeToString(FeedbackTypeEnum.FeedbackType.WorkflowHistory);

        public async Task<IEnumerable<CommunityObjectDTO>> GetObjects(int objectID, string objectClass, Repository.Services.Features.Feedback.CollectionFeedbackParameters parameters = null, CancellationToken cancellationToken = default)
        {
            List<ObjectFeedbackIDsResult> communityIds = await objectCollectionFeedbackIdsService.GetFeedbackIDs(objectID, objectClass, parameters, cancellationToken);
            // Returning early means no comment, link, history or container queries run for an
            // object with no entries.
            if (!communityIds.Any())
            {
                return Enumerable.Empty<CommunityObjectDTO>();
            }
            List<int> feedbackIds = communityIds.GetFeedbackIds();
            List<int> workflowHistoryIds = communityIds.GetWorkflowHistoryIds();
            // When parameters is null, the comment limit falls back to 0 and the type filter to
            // null.
            List<FeedbackCommentsResult> comments = await commentsService.GetComments(feedbackIds, parameters?.CommentsLimit ?? default, parameters?.Filter?[FeedbackFiltersEnum.FeedbackFilters.Type], cancellationToken);
            Dictionary<int, int>? feedbackTotalComments = await commentsService.GetAllFeedbackCommentsCount(feedbackIds, parameters, cancellationToken);
            List<WorkflowStatusHistory> workflowHistories = await workflowStatusHistoryService.GetWorkflowHistories(workflowHistoryIds, cancellationToken);
            List<FeedbackWithLinkResult> feedbackWithLinks = await feedbackLinksQueryService.GetFeedbackWithLinks(feedbackIds, parameters, cancellationToken);
            // Every data source and glossary is loaded, not only those the entries refer to, and
            // without permission checks.
            IList<SimpleDataSourceModel> dataSources = await GetContainers(cancellationToken);

            // Each entry picks its own data out of the prefetched lists, so the output keeps the
            // order of communityIds. Select is deferred, so the DTOs are only built when the
            // caller enumerates the result.
            return communityIds.Select(community => community.Type == workflowHistoryType ? community.CreateDTOFromWorkflow(workflowHistories) : community.CreateDTOFromFeedback(feedbackWithLinks, feedbackTotalComments, comments, dataSources));
        }

        public async Task<FeedbackCountsDTO> GetCounts(int objectID, string objectClass, Repository.Services.Features.Feedback.CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
        {
            List<ObjectFeedbackIDsResult> communityIds = await objectCollectionFeedbackIdsService.GetFeedbackIDs(objectID, objectClass, parameters, ct);
            List<int> feedbackIds = communityIds.GetFeedbackIds();

            // Unlike GetObjects, there is no early return here, so this runs even when the entry
            // list is empty.
            int userComments = await commentsService.GetUserCommentsCount(feedbackIds, parameters, ct);

            // For example, two unresolved entries of type A and one resolved entry of type B give
            // {(A, false): 2, (B, true): 1}.
            Dictionary<FeedbackGroup, int> counts = communityIds.GroupBy(communityObj => new { communityObj.Type, communityObj.Resolved }).ToDictionary(gr => new FeedbackGroup(gr.Key.Type, gr.Key.Resolved), gr => gr.Count());
            // The "ALL" total adds user comments to the sum of every group. With the example above
            // and 4 user comments it is 2 + 1 + 4 = 7.
            counts.Add(new FeedbackGroup("ALL", false), userComments + counts.Sum(x => x.Value));
            return new FeedbackCountsDTO(counts);
        }
        private async Task<IList<SimpleDataSourceModel>> GetContainers(CancellationToken cancellationToken = default)
        {
            // Data sources are added first and glossaries after them, so lookups see one merged
            // list of containers.
            IList<SimpleDataSourceModel> dataSources = await unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>(cancellationToken);
            IEnumerable<SimpleDataSourceModel> glossaries = await unitOfWork.GlossariesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>(cancellationToken);
            List<SimpleDataSourceModel> containers = new List<SimpleDataSourceModel>();
            containers.AddRange(dataSources);
            containers.AddRange(glossaries);
            return containers;
        }
    }
}
