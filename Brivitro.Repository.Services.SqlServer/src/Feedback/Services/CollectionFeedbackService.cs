/*
 * Reads feedback for a collection view from SQL Server by running raw SQL from a query builder,
 * with filter parameters merged with global SQL parameters. Both public methods first ask the
 * license service whether business domains apply, because the builder shapes the query from that
 * flag. GetObjects loads the matching feedback rows. It then uses their ids to fetch links, a
 * limited set of comments and per-feedback comment totals, loads all data sources, and merges
 * everything into DTOs. GetCounts fetches only the matching ids, then counts those feedback rows
 * by type and resolved flag and adds an overall total.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Feedback.Extensions;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools.QueryBuilders;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.SharedExceptions.ProcedureErrors;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Repository.Services.Features.Feedback.Enums.FeedbackFiltersEnum;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services
{
    public class CollectionFeedbackService : BaseService,  
        ICollectionFeedbackService
    {
        private readonly PortalFeedbackQueryBuilder queryBuilder;
        private readonly CommentsService commentsService;
        private readonly ILicenseModulesService accountLicensesService;
        private readonly IGlobalSQLParametersProvider globalSQLParametersProvider;
        private readonly IUnitOfWork unitOfWork;

        public CollectionFeedbackService(RepositoryDbContext repositoryContext, 
            ILicenseModulesService accountLicensesService,
            IGlobalSQLParametersProvider globalSQLParametersProvider,
            IUnitOfWork unitOfWork) : base(repositoryContext)
        {
            queryBuilder = new PortalFeedbackQueryBuilder();
            // The comments service is built on the same context passed to this service, so its
            // queries share that context.
            commentsService = new CommentsService(repositoryContext);
            this.accountLicensesService = accountLicensesService;
            this.globalSQLParametersProvider = globalSQLParametersProvider;
            this.unitOfWork = unitOfWork;
        }

        public async Task<IEnumerable<CommunityObjectDTO>> GetObjects(FeedbackOrderByColumnEnum orderBy, CollectionFeedbackParameters parameters = null, CancellationToken ct = default)
        {
            var hasBusinessDomains = await accountLicensesService.HasBusinessDomains(ct);
            var query = queryBuilder.GetQuery(hasBusinessDomains, orderBy, parameters);

            var queryParameters = await GetQueryParameters(parameters, ct);

            // The SQL text comes from the builder and the values go in as SqlParameter objects, so
            // the builder's placeholders must match the names produced by GetQueryParameters.
            var data = await RepositoryContext.FeedbackResult
                .FromSqlRaw(query, queryParameters)
                .ToListAsync(ct);

            var feedbackIds = data.Select(x => x.FeedbackId).ToList();

            // When no rows matched, links is null rather than an empty list.
            var links = await this.GetLinks(feedbackIds, ct);

            var comments = await this.GetComments(parameters, feedbackIds, ct);

            var feedbackTotalCommentsDictionary =
                 await commentsService.GetAllFeedbackCommentsCount(
                        feedbackIds,
                        parameters);

            var dataSources = await unitOfWork.DataSourcesRepository
                        .ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>(ct);

            // The Select is deferred, so DTOs are built each time the returned sequence is
            // enumerated.
            return data.Select(
                feedback => feedback.CreateDTOFromFeedback(
                        links,
                        feedbackTotalCommentsDictionary,
                        comments,
                        dataSources));
        }
        
        public async Task<FeedbackCountsDTO> GetCounts(CollectionFeedbackParameters parameters, CancellationToken ct)
        {
            var hasBusinessDomains = await accountLicensesService.HasBusinessDomains(ct);
            var query = queryBuilder.GetCountsQuery(hasBusinessDomains, parameters);

            var queryParameters = await GetQueryParameters(parameters, ct);

            // The raw query only selects matching ids; the grouping below runs as a LINQ query on
            // the Feedback set filtered by those ids.
            var feedbackIds = (await RepositoryContext.FeedbackIDsResult
                .FromSqlRaw(query, queryParameters)
                .ToListAsync(ct))
                    .Select(feedback => feedback.FeedbackID)
                    .ToList();

            // For example, three unresolved and two resolved rows of one type give two keys,
            // (type, false) with 3 and (type, true) with 2.
            var feedbackCounts = await RepositoryContext.Feedback
                .Where(x => feedbackIds.Contains(x.FeedbackId))
                .GroupBy(x => new { x.Type, x.Resolved })
                .Select(x => new
                {
                    Type = x.Key,
                    Count = x.Count()
                })
                .ToDictionaryAsync(
                    x => new FeedbackGroup(x.Type.Type, x.Type.Resolved),
                    x => x.Count,
                    ct);

            // The total is the sum over every group, so the example above adds ("ALL", false) with
            // 5. With no matches the dictionary holds only this key with 0.
            feedbackCounts.Add(
                new FeedbackGroup("ALL", false),
                feedbackCounts.Sum(x => x.Value));

            return new FeedbackCountsDTO(feedbackCounts);
        }

        private async Task<SqlParameter[]> GetQueryParameters(CollectionFeedbackParameters parameters, CancellationToken ct)
        {
            // objectId is null because these queries span the whole collection rather than one
            // object.
            var feedbackFilterParams = FeedbackParametersHelper.GetParameters(parameters, objectId: null);
            var globalSqlParameters = await globalSQLParametersProvider.GetQueryParametersAsync(ct);
            // The filter parameters come first, followed by the global ones, and both sets are
            // sent with every query.
            return feedbackFilterParams.Concat(globalSqlParameters).ToArray();
        }

        private async Task<List<FeedbackCommentsResult>> GetComments(
            CollectionFeedbackParameters parameters,
            IEnumerable<int> feedbackIds,
            CancellationToken ct)
        {
            // When parameters is null, the limit falls back to 0 and the type filter to null.
            return await commentsService.GetComments(
                    feedbackIds,
                    parameters?.CommentsLimit ?? default,
                    parameters?.Filter?[FeedbackFilters.Type],
                    ct);
        }

        private async Task<IEnumerable<FeedbackLinkResult>> GetLinks(
            IEnumerable<int> feedbackIds,
            CancellationToken ct)
        {
            // Returning early keeps the links query from being built with an empty id list.
            if (feedbackIds == null || feedbackIds.Count() == 0)
            {
                return null;
            }

            // The ids go into the SQL text through the builder, and no parameters are passed with
            // this query.
            return await RepositoryContext.FeedbackLinkResult
                .FromSqlRaw(queryBuilder.GetLinksQuery(feedbackIds))
                .ToListAsync(ct);
        }

    }
}
