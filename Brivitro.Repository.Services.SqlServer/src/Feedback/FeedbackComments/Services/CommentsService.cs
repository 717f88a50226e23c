/*
 * Reads feedback comments and comment counts for a set of feedback ids. GetComments loads a raw
 * SQL query from an embedded resource and splices a filter clause into it. It then narrows and
 * orders the rows with LINQ composed on top of that query. The two count methods query
 * FeedbackComments directly, keep only COMMENT rows and apply the optional filter through
 * QueryFilters.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools.QueryBuilders;
using Brivitro.Repository.Services.SqlServer.Extensions;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Tools;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using FeedbackTypeEnum = Brivitro.Repository.Services.Features.Feedback.Enums.FeedbackTypeEnum;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services;

public class CommentsService : BaseService
{
    /// <summary>
    /// Placeholder inside the SQL resource, swapped out by plain string replacement, so it must
    /// appear in the resource exactly as written here for the filter clause to land.
    /// </summary>
    private const string FILTER_NAME = "{@CUSTOM_PARAMETER_FILTER}";
    
    public CommentsService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public async Task<List<FeedbackCommentsResult>> GetComments(IEnumerable<int> feedbackIDs, int commentsCountLimit, string filter, CancellationToken ct = default)
    {
        // A null or empty id list returns an empty list without reading the resource or querying
        // the database.
        if (feedbackIDs is null || !feedbackIDs.Any())
        {
            return new List<FeedbackCommentsResult>();
        }
        
        string getCommentsSql = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.Community.FeedbackComments.sql");
        getCommentsSql = getCommentsSql.Replace(FILTER_NAME, FeedbackQueriesHelper.GetCommentFilter(filter, "comment", "[fc].[action]", "AND"));

        // Rows come back grouped by feedback id and oldest first within each feedback.
        return await RepositoryContext.FeedbackCommentsResult
            .FromSqlRaw(getCommentsSql, FeedbackParametersHelper.GetCommentsParameters(commentsCountLimit, filter))
            .Where(x => feedbackIDs.Contains(x.FeedbackId))
            .OrderBy(x => x.FeedbackId).ThenBy(x => x.CreationDate)
            .ToListAsync(ct);
    }

    /// <summary>
    /// Maps each feedback id to its comment count. Ids without matching rows form no group and get
    /// no key: ids {1, 2} with three comments on 1 give {1: 3}.
    /// </summary>
    public async Task<Dictionary<int, int>> GetAllFeedbackCommentsCount(IEnumerable<int> feedbackIds, CollectionFeedbackParameters parameters = null, CancellationToken ct = default) => 
        await RepositoryContext.FeedbackComments.Where(x => feedbackIds.Contains(x.FeedbackId) && "COMMENT".Equals(x.Action))
            .QueryFilters<EntityFrameworkModel.Models.FeedbackComments, FeedbackFiltersEnum.FeedbackFilters>(parameters?.Filter).GroupBy(x => x.FeedbackId)
            .Select(x => new { FeedbackID = x.Key, TotalCommentsCount = x.Count() })
            .ToDictionaryAsync(x => x.FeedbackID, x => x.TotalCommentsCount, cancellationToken: ct);

    /// <summary>
    /// Unlike the per-feedback count, this adds matching comments across all given ids into one
    /// number.
    /// </summary>
    public async Task<int> GetUserCommentsCount(IEnumerable<int> feedbackIds, OffsetLimitFilterParameters<FeedbackFiltersEnum.FeedbackFilters> parameters = null, CancellationToken ct = default) =>
        await RepositoryContext.FeedbackComments.Where(x => feedbackIds.Contains(x.FeedbackId) && x.Action.Equals("COMMENT"))
            .QueryFilters<EntityFrameworkModel.Models.FeedbackComments, FeedbackFiltersEnum.FeedbackFilters>(parameters?.Filter).CountAsync(cancellationToken: ct);
}
