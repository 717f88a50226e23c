using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.Builders;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Enums;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Projections;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Features.Users.Extensions;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Settings;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services;

/// <summary>
/// Service responsible for providing feedback objects related to the shared <see cref="Brivitro.Repository.EntityFrameworkModel.Models.Feedback"/> model.
/// </summary>
public class FeedbackService : BaseService, IFeedbackService
{
    private readonly ICurrentUserService currentUserService;
    private readonly IRatingService widgetDataService;
    private readonly ICollectionFeedbackService collectionFeedbackService;
    private readonly IFeedbackCommentsService feedbackCommentsService;

    public FeedbackService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, 
        IRatingService widgetDataService, ICollectionFeedbackService collectionFeedbackService,
        IFeedbackCommentsService feedbackCommentsService) : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.widgetDataService = widgetDataService;
        this.collectionFeedbackService = collectionFeedbackService;
        this.feedbackCommentsService = feedbackCommentsService;
    }

    /// <summary>
    /// Get a collection of <see cref="FeedbackCommentsDTO"/> with applied filters and pagination
    /// </summary>
    /// <param name="feedbackID">Feedback ID for filter in query</param>
    /// <param name="parameters">parameter class with filter and paging parameters</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>A collection of <see cref="FeedbackCommentsDTO"/></returns>
    public async Task<IEnumerable<FeedbackCommentsDTO>> GetComments(int feedbackID, OffsetLimitFilterParameters<FeedbackCommentsEnum.FeedbackCommentFilters>? parameters = null,
        CancellationToken ct = default)
    {
        return await feedbackCommentsService.GetComments(feedbackID, parameters, ct);
    }

    /// <summary>
    /// Get a collection of <see cref="CommunityObjectDTO"/> with applied filters and pagination
    /// </summary>
    /// <param name="orderBy">Column to order by</param>
    /// <param name="parameters">parameter class with filter and paging parameters</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>A collection of <see cref="CommunityObjectDTO"/></returns>
    public Task<IEnumerable<CommunityObjectDTO>> GetFeedbacks(FeedbackOrderByColumnEnum orderBy,
        CollectionFeedbackParameters? parameters = null, CancellationToken ct = default)
    {
        return collectionFeedbackService.GetObjects(orderBy, parameters, ct);
    }

    /// <summary>
    /// Gets the feedback counts for the specified collection feedback parameters.
    /// </summary>
    /// <param name="parameters">The collection feedback parameters.</param>
    /// <param name="ct">The cancellation token.</param>
    /// <returns>The feedback counts.</returns>
    public Task<FeedbackCountsDTO> GetFeedbackCounts(CollectionFeedbackParameters parameters, CancellationToken ct)
    {
        return collectionFeedbackService.GetCounts(parameters, ct);
    }

    /// <summary>
    /// Retrieves a collection of column ratings for the specified table.
    /// </summary>
    /// <param name="tableId">The ID of the table.</param>
    /// <param name="ct">The cancellation token.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains a collection of <see cref="TableChildRatingDTO"/> objects.</returns>
    public async Task<IEnumerable<TableChildRatingDTO>> GetColumnsRatings(int tableId, CancellationToken ct = default)
    {
        // Columns are projected in the database. Ratings are loaded separately and matched to each
        // column by the builder.
        var columns = await RepositoryContext.Columns.Where(x => x.TableId == tableId)
            .Select(FeedbackProjections.TableRatingChildProjection)
            .ToListAsync(ct);

        var ratings = await widgetDataService.GetForColumns(tableId, ct);
        var builder = new TableChildRatingDTOBuilder();

        // The result is a deferred Select, so the builder runs when the caller enumerates, after
        // this method has returned.
        return columns.Select(x => builder.Build(x, ratings));
    }

    /// <summary>
    /// Retrieves a collection of trigger ratings for the specified table.
    /// </summary>
    /// <param name="tableId">The ID of the table.</param>
    /// <param name="ct">The cancellation token.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains a collection of <see cref="TableChildRatingDTO"/> objects.</returns>
    public async Task<IEnumerable<TableChildRatingDTO>> GetTriggerRatings(int tableId, CancellationToken ct = default)
    {
        var triggers = await RepositoryContext.Triggers.Where(x => x.TableId == tableId).ToListAsync(ct);

        // Trigger ratings are read through the same GetForColumns lookup as column ratings, keyed
        // by the table ID.
        var ratings = await widgetDataService.GetForColumns(tableId, ct);
        var builder = new TableChildRatingDTOBuilder();

        return triggers.Select(x => builder.Build(x, ratings));
    }

    /// <summary>
    /// Builds the star-rating summary from every RATING feedback linked to the object. With no
    /// links it returns a summary that is not marked as rated and has no votes.
    /// </summary>
    public async Task<RatingSummaryDTO> GetRatingSummary(FeedbackObjectType objectClass, int objectId, CancellationToken ct = default)
    {
        var stringClass = FeedbackObjectTypeEnum.TypeToString(objectClass);
        var feedbackLinks = await RepositoryContext.FeedbackLinks
            .Include(x => x.Feedback)
            .ThenInclude(x => x.User)
            .Where(x => x.ObjectId == objectId && x.ObjectType.Equals(stringClass) && x.Feedback.Type.Equals("RATING"))
            .ToListAsync(ct);

        RatingSummaryDTO rating = new();

        // The early return keeps the average from dividing by a zero count when no ratings exist.
        if (feedbackLinks.Count == 0)
        {
            return rating;
        }

        // Only marks the summary as rated when the current login matches one of the raters.
        rating.AlreadyRated = feedbackLinks.Any(x => x.Feedback.User.LoginEquals(currentUserService.Login));
        // The cast to decimal stops integer division. For example, ratings 5, 4 and 4 give 13 / 3
        // = 4.33 after rounding to two places.
        rating.Average = Math.Round((decimal)feedbackLinks.Sum(x => x.Feedback.Rating) / feedbackLinks.Count, 2);
        rating.Votes = feedbackLinks.Count;
        // Buckets are added from 5 down to 1, so callers that read Percentage by position get the
        // highest star first. Each bucket is computed against the full vote count.
        rating.Percentage.Add(new RatingPercentage(5, RatingCalculator.GetFilteredRatingsSum(feedbackLinks, 5, feedbackLinks.Count)));
        rating.Percentage.Add(new RatingPercentage(4, RatingCalculator.GetFilteredRatingsSum(feedbackLinks, 4, feedbackLinks.Count)));
        rating.Percentage.Add(new RatingPercentage(3, RatingCalculator.GetFilteredRatingsSum(feedbackLinks, 3, feedbackLinks.Count)));
        rating.Percentage.Add(new RatingPercentage(2, RatingCalculator.GetFilteredRatingsSum(feedbackLinks, 2, feedbackLinks.Count)));
        rating.Percentage.Add(new RatingPercentage(1, RatingCalculator.GetFilteredRatingsSum(feedbackLinks, 1, feedbackLinks.Count)));

        return rating;
    }
}
