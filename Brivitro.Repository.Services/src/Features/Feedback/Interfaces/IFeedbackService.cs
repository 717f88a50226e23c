/*
 * Gathers feedback reads behind one contract. It covers the comments of one feedback, ordered
 * feedback lists and their counts, per-column and per-trigger ratings for a table, and a rating
 * summary for an object given by feedback object type and id.
 */
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Enums;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Feedback.Interfaces;

public interface IFeedbackService
{
    /// <summary>
    /// Same signature as the comments service's GetComments, so a call can be passed through
    /// unchanged.
    /// </summary>
    Task<IEnumerable<FeedbackCommentsDTO>> GetComments(int feedbackID,
        OffsetLimitFilterParameters<FeedbackCommentsEnum.FeedbackCommentFilters> parameters = null, CancellationToken ct = default);

    /// <summary>
    /// Matches the collection service's GetObjects; the counts read below requires both of its
    /// arguments.
    /// </summary>
    Task<IEnumerable<CommunityObjectDTO>> GetFeedbacks(FeedbackOrderByColumnEnum orderBy, CollectionFeedbackParameters parameters = null, CancellationToken ct = default);
    Task<FeedbackCountsDTO> GetFeedbackCounts(CollectionFeedbackParameters parameters, CancellationToken ct);
    /// <summary>
    /// Both table rating reads take only a table id and return a sequence of table-child rating
    /// DTOs.
    /// </summary>
    Task<IEnumerable<TableChildRatingDTO>> GetColumnsRatings(int tableId, CancellationToken ct = default);
    Task<IEnumerable<TableChildRatingDTO>> GetTriggerRatings(int tableId, CancellationToken ct = default);
    Task<RatingSummaryDTO> GetRatingSummary(FeedbackObjectType objectClass, int objectId, CancellationToken ct = default);
}
