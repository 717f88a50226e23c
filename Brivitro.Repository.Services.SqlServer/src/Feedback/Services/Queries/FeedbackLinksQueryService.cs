/*
 * Fetches feedback rows joined with their linked objects through a raw SQL query built for a given
 * set of feedback ids.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.Interfaces.Queries;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools.QueryBuilders;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Queries;

/// <summary>
/// Provides query operations for retrieving feedback with associated links to other objects
/// in the context of feedback management and reporting.
/// </summary>
public class FeedbackLinksQueryService : IFeedbackLinksQueryService
{
    private readonly ICurrentUserService currentUserService;
    private readonly RepositoryDbContext repositoryContext;

    public FeedbackLinksQueryService(
        ICurrentUserService currentUserService,
        RepositoryDbContext repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.repositoryContext = repositoryContext;
    }

    /// <summary>
    /// The query text comes from the id list, and the filter values come from the collection
    /// parameters plus the current user's id.
    /// </summary>
    public Task<List<FeedbackWithLinkResult>> GetFeedbackWithLinks(IEnumerable<int> feedbackIds,
        CollectionFeedbackParameters parameters, CancellationToken ct)
    {
        // An empty or null id list returns an empty result without touching the database, so the
        // query builder is never handed an empty set.
        if (feedbackIds == null || !feedbackIds.Any())
        {
            return Task.FromResult(new List<FeedbackWithLinkResult>());
        }

        // Both null arguments are passed straight to the helper; only the collection parameters
        // and the current user's id supply values.
        var sqlParameters = FeedbackParametersHelper.GetParameters(parameters, null, null, currentUserService.Id);
        string query = ObjectFeedbackQueryBuilder.GetQuery(feedbackIds);
        // Results are materialised into the FeedbackWithLinkResult set of the context, and the
        // cancellation token reaches the database call.
        return repositoryContext.FeedbackWithLinkResult.FromSqlRaw(query, sqlParameters).ToListAsync(ct);
    }
}
